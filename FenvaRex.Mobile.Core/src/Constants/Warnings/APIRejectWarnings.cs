namespace FenvaRex.Mobile.Core.Constants.Warnings
{
    /// <summary>
    /// Localization keys of the titles shown when the dealer rejects a trade.
    /// </summary>
    public static class APIRejectWarnings
    {
        public const string ROQTooSmall = "APIReject_ROQTooSmall";
        public const string BOQTooSmall = "APIReject_BOQTooSmall";
        public const string DirectionChanged = "APIReject_DirectionChanged";
    }
}
