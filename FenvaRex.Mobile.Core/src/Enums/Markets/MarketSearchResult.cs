namespace FenvaRex.Mobile.Core.Enums.Markets
{
    /// <summary>
    /// Outcome of a market search, shown by the search screen's title and message.
    /// </summary>
    public enum MarketSearchResult
    {
        NoSearch,
        NoResults,
        WithResults
    }
}
