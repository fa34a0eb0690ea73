using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces
{
    /// <summary>
    /// Describes the argument required to create Summary V2 for cash equity orders
    /// </summary>
    public interface ICreateCashEquityOrderSummaryV2ActionParameter
    {
        /// <summary>
        /// Every amount here is nullable, so a summary can be requested before all figures are
        /// known. Direction is a value type and always has a value.
        /// </summary>
        decimal? FxConversion { get; }
        decimal? Commission { get; }
        decimal? Tax { get; }
        decimal? OrderValue { get; }
        decimal? TotalValue { get; }
        IMarket Market { get; }
        Direction Direction { get; }
    }
}
