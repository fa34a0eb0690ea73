using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Enums;

namespace FenvaRex.Mobile.Core.Validators.ValidationProperties.Interfaces
{
    public interface ICryptoValidationProperties : ITradeValidationProperties
    {
        Direction Direction { get; }

        /// <summary>
        /// Quantity available to trade, checked against the requested amount.
        /// </summary>
        decimal AvailableQuantity { get; }

        decimal EstimatedQuantity { get; }

        /// <summary>
        /// Segment the user picked, which sets how the quantity is read.
        /// </summary>
        MarketOrderQuantityType CurrentSegment { get; }

        string CurrentHint { get; }

        /// <summary>
        /// Decimal places used to round amounts in account currency.
        /// </summary>
        int AccountCurrencyDecimalPlaces { get; }
    }
}
