namespace FenvaRex.Mobile.Core.Enums
{
    public static class LogTypeExtensions
    {
        /// <summary>
        /// The developer option that switches the log type on, e.g. "RestApiLogEnabled".
        /// </summary>
        public static string GetDevOptionName(this LogType logType) => $"{logType}Enabled";
    }
}
