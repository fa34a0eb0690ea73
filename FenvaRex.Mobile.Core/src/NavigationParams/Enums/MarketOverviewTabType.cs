namespace FenvaRex.Mobile.Core.NavigationParams.Enums
{
    /// <summary>
    /// The tabs of a market's overview.
    /// </summary>
    public enum MarketOverviewTabType
    {
        Prices,
        Charts
    }
}
