using FenvaRex.Mobile.Core.Providers.Interfaces;
using NLog;

namespace FenvaRex.Host
{
    /// <summary>
    /// Stands in for the phone's logger configuration (LoggerConfigurator, another version, stays
    /// out): the console keeps NLog's configuration and re-applies it when a developer option changes.
    /// </summary>
    public class HostLoggerConfigurator : ILoggerConfigurator
    {
        public void Configure() => RefreshRules();

        public void RefreshRules() => LogManager.ReconfigExistingLoggers();
    }
}
