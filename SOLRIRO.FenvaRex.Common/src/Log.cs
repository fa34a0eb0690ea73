using System;
using NLog;

namespace SOLRIRO.FenvaRex.Common
{
    /// <summary>
    /// Static log entry point; writes through NLog.
    /// </summary>
    public static class Log
    {
        private static readonly Logger Logger = LogManager.GetLogger(nameof(Log));

        public static void Error(string message, Exception exception) => Logger.Error(exception, message);

        public static void Info(string message) => Logger.Info(message);
    }
}
