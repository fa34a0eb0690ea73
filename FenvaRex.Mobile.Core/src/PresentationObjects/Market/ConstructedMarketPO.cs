namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    /// <summary>
    /// The market row built without a market: what a lookup that finds no market gives.
    /// </summary>
    public static class ConstructedMarketPO
    {
        public static IMarketPO Default { get; } = new MarketPO();
    }
}
