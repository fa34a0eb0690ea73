using System.Runtime.CompilerServices;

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

            /// <summary>
            /// The market's id; none while the row has no market.
            /// </summary>
            public int? MarketId => marketPO.Market?.Id;

            /// <summary>
            /// Whether the market's knockouts may be bet on now; a lost connection closes the window.
            /// </summary>
            public bool IsBetWindowActive
            {
                get => BetWindows.GetValue(marketPO, _ => new StrongBox<bool>(true)).Value;
                set => BetWindows.GetValue(marketPO, _ => new StrongBox<bool>(true)).Value = value;
            }
        }

        private static readonly ConditionalWeakTable<IMarketPO, StrongBox<bool>> BetWindows = new();
    }
}
