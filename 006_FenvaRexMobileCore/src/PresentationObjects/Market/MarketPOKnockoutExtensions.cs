namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    /// <summary>
    /// The market row's values its knockout levels are worked from.
    /// </summary>
    public static class MarketPOKnockoutExtensions
    {
        extension(IMarketPO marketPO)
        {
            /// <summary>
            /// The ask (buy) price.
            /// </summary>
            public decimal CurrentAskPrice => marketPO.OfferValue;

            /// <summary>
            /// The market's price precision.
            /// </summary>
            public int DecimalPlaces => marketPO.Market?.PriceDecimalPlaces ?? 0;

            /// <summary>
            /// The market's minimum distance.
            /// </summary>
            public decimal? Minimum => marketPO.Market?.MinDistance;
        }
    }
}
