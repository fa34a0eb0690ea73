using FenvaRex.Mobile.Core.PresentationObjects.Market.Enums;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    /// <summary>
    /// A market found by the markets search, shown as a market row.
    /// </summary>
    public interface ISearchMarketPO : IMarketPO
    {
        MarketIndexCompositionStatusPO IndexCompositionStatus { get; }
    }
}
