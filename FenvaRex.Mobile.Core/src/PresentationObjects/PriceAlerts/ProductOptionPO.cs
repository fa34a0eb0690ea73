using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts
{
    /// <summary>
    /// The tradable option an alert is set on: its sizes and precision, its financing where known,
    /// and the market and side whose price the alert follows.
    /// </summary>
    public record ProductOptionPO(int ProductId, int OptionId, int PriceDecimalPlaces, decimal? MinQuantity, decimal? MaxQuantity,
        decimal? TickSize, decimal? FinancingDailyLongPercentage, decimal? FinancingDailyLongPoints,
        decimal? FinancingDailyShortPercentage, decimal? FinancingDailyShortPoints, bool IsShortSell)
    {
        public IMarket Market { get; init; }

        public Direction Direction { get; init; }
    }
}
