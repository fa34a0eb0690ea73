using FenvaRex.Mobile.Core.Services.Constants;

namespace FenvaRex.Mobile.Core.Attributes
{
    /// <summary>
    /// Localization keys (AppResources) of the developer screens' titles: the keys of their developer options.
    /// </summary>
    public static class TextId
    {
        public const string KVPSpoofing = DevOptionsKeys.KVPSpoofing;
        public const string DevOptionCollectAppUsageStatistics = DevOptionsKeys.CollectAppUsageStatistics;
        public const string DevOptionPerformanceDiagnostic = DevOptionsKeys.PerformanceDiagnostic;
    }
}
