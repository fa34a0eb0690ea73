using System;
using NLog;

namespace FenvaRex.Mobile.Libs.Miscellaneous.Loggers
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// Logs the exception as an error, with the given data attached to the event.
        /// </summary>
        public static void ErrorWithData(this Logger logger, Exception exception, object data)
        {
            var logEvent = LogEventInfo.Create(LogLevel.Error, logger.Name, exception, null, exception.Message);
            logEvent.Properties["Data"] = data;
            logger.Log(logEvent);
        }
    }
}
