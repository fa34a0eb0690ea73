using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    /// <summary>
    /// A row of the markets search results: the found market's row.
    /// </summary>
    public class SearchMarketPO : MarketPO, ISearchMarketPO
    {
        public SearchMarketPO(IMarket market) : base(market)
        {
        }

        public MarketIndexCompositionStatusPO IndexCompositionStatus { get; }
    }
}
