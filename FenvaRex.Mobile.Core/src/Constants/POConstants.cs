namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// The kinds of market list a popularity tab of a tag shows.
    /// </summary>
    public static class POConstants
    {
        public const string PopularMarkets = nameof(PopularMarkets);
        public const string AllMarkets = nameof(AllMarkets);
    }
}
