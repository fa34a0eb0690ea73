using System.Collections.Generic;
using FenvaRex.Mobile.Core.Config.EnvironmentConfig;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The app configuration read from the brand and overwrite config files, with the developer
    /// options on top.
    /// </summary>
    public interface IConfigService
    {
        EnvironmentType FenvaRexEnvironment { get; set; }

        EnvironmentType BrandConfigEnvironment { set; }

        bool PerformanceMetricsEnabled { get; }

        bool AutomationEnabled { get; }

        bool FirstTimeSetUpEnabled { get; }

        bool IsPushSoftAskEnabled { get; }

        bool InAppReviewEnabled { get; }

        bool MemoryMonitorEnabled { get; }

        bool AndroidFrameMetricsServiceEnabled { get; set; }

        string PerformanceDiagnosticSupportEmailAddress { get; }

        string AppName { get; }

        int DelayToWaitBeforeNavActionFSImplementation { get; }

        IReadOnlyDictionary<string, string> Current { get; }

        IReadOnlyDictionary<LogType, bool> EnabledLogTypes { get; }

        bool UseMocksForV2TradesAndOrders { set; }

        bool UseMocksForSimulations { set; }

        bool UseOnlyMockedDataEnabled { get; set; }

        bool LogHttpCommunication { get; }

        /// <summary>
        /// The mock server's host, for mocked automation runs.
        /// </summary>
        string Host { get; }

        string this[string configKey] { get; }

        /// <summary>
        /// The feature switches of the current configuration.
        /// </summary>
        Services.AppConfiguration Configuration { get; }

        /// <summary>
        /// The switches the remote config service serves.
        /// </summary>
        Services.RemoteConfig RemoteConfig { get; }

        /// <summary>
        /// Whether the client has submitted the corporate due diligence.
        /// </summary>
        System.Threading.Tasks.Task<bool> GetCddCompleted();

        void ReadConfiguration();

        void SetDevOption(string key, bool value);

        void SwitchToPPEApi(bool enabled);

        void FilterOutDebugStringLogs(bool enabled);
    }
}
