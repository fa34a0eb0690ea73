using System.Runtime.CompilerServices;
using NLog;
using NLog.Config;
using FenvaRex.Mobile.BackdoorsLog;
using FenvaRex.Mobile.Core.Config.NLog.Abstractions;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Services.Interfaces;
using LogLevel = NLog.LogLevel;

namespace FenvaRex.Mobile.Core.Config.NLog
{
    /// <summary>
    /// Logging rule for debug output; loggers whose names contain "Dralelia" or the
    /// diagnostics handler name are identified by partial match.
    /// </summary>
    public class DebugLogsRule : LoggingRule
    {
        private const string DraleliaLoggerPartialName = @"Dralelia";
        private const string DiagnosticsClientHandlerLoggerPartialName = "DiagnosticsClientHandler";

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetRules()
        {
        }

        /// <summary>
        /// Selects console or debug output as the destination.
        /// </summary>
        public enum TargetType
        {
            ConsoleOutput,
            DebugOutput
        }
    }
}
