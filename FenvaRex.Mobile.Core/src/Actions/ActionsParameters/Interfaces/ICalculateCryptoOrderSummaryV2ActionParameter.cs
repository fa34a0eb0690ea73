using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces
{
    /// <summary>
    /// Describes the arguments required to calculate a crypto order summary.
    /// </summary>
    public interface ICalculateCryptoOrderSummaryV2ActionParameter
    {
        IMarket Market { get; }
        Direction Direction { get; }
        decimal? Quantity { get; }
        /// <summary>
        /// Quantity is nullable, and MarketOrderQuantityType travels with it so the summary knows
        /// which kind of quantity it holds.
        /// </summary>
        MarketOrderQuantityType MarketOrderQuantityType { get; }
        /// <summary>
        /// The units ordered: the quantity, or the value over the price when the quantity is a notional value.
        /// </summary>
        decimal? Positions { get; }
        /// <summary>
        /// The market's price for the order's direction.
        /// </summary>
        decimal SelectedCurrentPrice { get; }
        /// <summary>
        /// The market's fees for the order's direction, in percentage points of its value.
        /// </summary>
        decimal StopLimitOrderLevelPoints { get; }
        /// <summary>
        /// The rate from the market's currency into the account's.
        /// </summary>
        decimal OrderOfferedExchangeRates { get; }
    }
}
