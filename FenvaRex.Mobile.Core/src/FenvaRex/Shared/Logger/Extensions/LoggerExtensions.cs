using NLog;

namespace FenvaRex.Shared.Logger.Extensions
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// Traces an insight; withParams marks whether the message carries parameters.
        /// </summary>
        public static void TraceInsightWithParams(this NLog.Logger logger, string message, bool withParams) =>
            logger.WithProperty("Insight", true).WithProperty("WithParams", withParams).Trace(message);
    }
}
