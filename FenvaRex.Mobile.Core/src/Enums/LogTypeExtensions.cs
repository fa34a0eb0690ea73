using System.Collections.Generic;
using NLog;

namespace FenvaRex.Mobile.Core.Enums
{
    public static class LogTypeExtensions
    {
        /// <summary>
        /// The developer option that switches the log type on, e.g. "RestApiLogEnabled".
        /// </summary>
        public static string GetDevOptionName(this LogType logType) => $"{logType}Enabled";

        /// <summary>
        /// The NLog levels the log type's rules write: the crash reports and the error logs errors
        /// only, the others everything from debug up.
        /// </summary>
        public static IEnumerable<LogLevel> ToNlogLevels(this LogType logType) =>
            logType is LogType.AppCenter or LogType.ErrorLogs
                ? new[] { LogLevel.Error, LogLevel.Fatal }
                : new[] { LogLevel.Debug, LogLevel.Info, LogLevel.Warn, LogLevel.Error, LogLevel.Fatal };
    }
}
