using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Each log type carries the name of the class that produces it through CallerClass.
    /// </summary>
    [ModularMonolithMigrationWorkaround("Will be removed (mixed dependencies) but for now is required.")]
    public enum LogType
    {
        /// <summary>
        /// The class name is given as a string, so renaming DiagnosticsClientHandler does not
        /// update it.
        /// </summary>
        [CallerClass("DiagnosticsClientHandler")]
        RestApiLog,
        [CallerClass("ClientAccountMarginDTO")]
        ClientAccountMarginLog,
        [CallerClass("TradeMarginDTO")]
        TradeMarginLog,
        [CallerClass("PriceDTO")]
        PriceLog,
        HelperLogs,
        AppLogs,
        ErrorLogs,
        MocksLogs,
        PerformanceMonitoring,
        ConsoleLogWindow,
        /// <summary>
        /// The log types the logger configuration writes out: the session's log file, the device's
        /// console and the crash reports (App Center).
        /// </summary>
        File,
        Console,
        AppCenter
    }
}
