/*
 * Static logging entry point: callers pass an optional message, and the compiler fills
 * callerMemberName with the calling method or property name.
 */
using NLog;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.BackdoorsLog
{
    public static class BackdoorsLog
    {
        private static Logger? AnotarLogger;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string? message = null, [CallerMemberName] string? callerMemberName = null)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static BackdoorsLog()
        {

        }

    }
}
