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
    }
}
