namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// State of the market search screen.
    /// </summary>
    public enum SearchMarketState
    {
        NoSearch,
        NoResults,
        WithResults
    }
}
