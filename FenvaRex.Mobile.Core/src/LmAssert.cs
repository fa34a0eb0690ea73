using System;
using NLog;

namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// The checks a screen makes of what it is handed: a missing argument throws, a broken expectation
    /// is logged.
    /// </summary>
    public static class LmAssert
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public static void ArgumentIsNotNull(object argument, string name)
        {
            if (argument == null)
                throw new ArgumentNullException(name);
        }

        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
                Logger.Warn(message);
        }
    }
}
