// Stand-in for Anotar.NLog's LogTo: forwards to the NLog logger named after the calling class.
using System.Diagnostics;
using System.Runtime.CompilerServices;
using NLog;

namespace Anotar.NLog
{
    public static class LogTo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string format, params object[] args) => Caller().Debug(format, args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugException(string message, Exception exception) => Caller().Debug(exception, message);
        public static void Info(string format, params object[] args) => Caller().Info(format, args);
        public static void Warn(string format, params object[] args) => Caller().Warn(format, args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string format, params object[] args) => Caller().Error(format, args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(Exception exception, string format, params object[] args) => Caller().Error(exception, format, args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ErrorException(string message, Exception exception) => Caller().Error(exception, message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fatal(Exception exception, string format, params object[] args) => Caller().Fatal(exception, format, args);

        /// <summary>
        /// Finds the caller's class at run time from the stack, moving out of compiler-generated
        /// nested classes; Anotar instead swaps LogTo calls for logger calls when it weaves the
        /// assembly.
        /// </summary>
        private static Logger Caller()
        {
            var type = new StackFrame(2, false).GetMethod()?.DeclaringType;
            while (type?.DeclaringType != null && type.IsDefined(typeof(CompilerGeneratedAttribute), false))
                type = type.DeclaringType;
            return LogManager.GetLogger(type?.FullName ?? nameof(LogTo));
        }
    }
}
