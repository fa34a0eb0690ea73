using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Models.Markets
{
    /// <summary>
    /// What a direction selector takes from a new market price.
    /// </summary>
    public class MarketPriceUpdateParam
    {
        public MarketStatusSummary MarketStatusSummary { get; init; }

        public decimal BuyPrice { get; init; }

        public decimal SellPrice { get; init; }
    }
}
