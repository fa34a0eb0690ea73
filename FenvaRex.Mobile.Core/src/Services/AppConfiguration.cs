using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The brand configuration's feature switches, each read under its own name (off when absent).
    /// </summary>
    public class AppConfiguration
    {
        private readonly IReadOnlyDictionary<string, string> _current;

        public AppConfiguration(IReadOnlyDictionary<string, string> current) => _current = current;

        public bool HideBalanceInformationDuringOrderContructionEnabled => Get(nameof(HideBalanceInformationDuringOrderContructionEnabled));

        public bool UseGoogleAnalytics => Get(nameof(UseGoogleAnalytics));

        public bool HideBalanceInformationEnabled => Get(nameof(HideBalanceInformationEnabled));

        public bool HidePositionsEnabled => Get(nameof(HidePositionsEnabled));

        public bool UsePublicWatchlistProvider => Get(nameof(UsePublicWatchlistProvider));

        public bool IsCreateWatchlistBlocked => Get(nameof(IsCreateWatchlistBlocked));

        public bool CddCompleted => Get(nameof(CddCompleted));

        private bool Get(string key) => _current.TryGetValue(key, out var value) && bool.TryParse(value, out var enabled) && enabled;
    }

    /// <summary>
    /// Stands in for the remote config service (switches served to installed apps): its switches are held here, off until set.
    /// </summary>
    public class RemoteConfig
    {
        /// <summary>
        /// Whether the user is warned once that the device's notifications are off.
        /// </summary>
        public bool ShouldWarnUserWithNotificationIsDisabled { get; set; }
    }
}
