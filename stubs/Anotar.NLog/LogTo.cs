// Stand-in for the Fody add-in Anotar.NLog (its weaver is not run here): LogTo forwards to NLog,
// logging under the calling class's name.
using System;
using System.Diagnostics;
using NLog;

namespace Anotar.NLog
{
    public static class LogTo
    {
        public static void Debug(string message) => Logger().Debug(message);
        public static void Info(string message) => Logger().Info(message);
        public static void Warn(string message) => Logger().Warn(message);
        public static void ErrorException(string message, Exception exception) => Logger().Error(exception, message);

        private static Logger Logger() => LogManager.GetLogger(new StackFrame(2).GetMethod()?.DeclaringType?.FullName ?? "LogTo");
    }
}
