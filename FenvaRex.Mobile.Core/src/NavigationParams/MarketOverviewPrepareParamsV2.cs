using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.NavigationParams.Enums;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// Opens a market's overview from its id alone (a push notification's page, a link), on a
    /// chosen screen of the overview.
    /// </summary>
    public class MarketOverviewPrepareParamsV2
    {
        public MarketOverviewPrepareParamsV2(MarketId marketId, MarketOverviewScreen screen)
        {
            MarketId = marketId;
            Screen = screen;
        }

        public MarketId MarketId { get; }

        public MarketOverviewScreen Screen { get; }
    }
}
