namespace FenvaRex.Mobile.Libs.Miscellaneous.Loggers
{
    /// <summary>
    /// Naming shared by the loggers that trace the application state (foreground, background...).
    /// </summary>
    public static class ApplicationStateHelpers
    {
        /// <summary>
        /// Prefix of those loggers' names, so one NLog rule can select them all ("ApplicationState.*").
        /// </summary>
        public const string ApplicationStatePrefix = "ApplicationState";
    }
}
