namespace FenvaRex.Mobile.Core.Attributes
{
    /// <summary>
    /// Localization keys (AppResources) of the developer screens' titles.
    /// </summary>
    public static class TextId
    {
        public const string KVPSpoofing = nameof(KVPSpoofing);
        public const string DevOptionCollectAppUsageStatistics = nameof(DevOptionCollectAppUsageStatistics);
        public const string DevOptionPerformanceDiagnostic = nameof(DevOptionPerformanceDiagnostic);
    }
}
