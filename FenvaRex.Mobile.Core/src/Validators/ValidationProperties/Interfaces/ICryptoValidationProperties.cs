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

        /// <summary>
        /// The order's limit price; null when none is entered.
        /// </summary>
        decimal? LimitPriceCrypto { get; }

        decimal MinimumLimitPrice { get; }

        decimal MaximumLimitPrice { get; }

        /// <summary>
        /// The order's size in crypto units, whichever way it is entered.
        /// </summary>
        decimal? QuantityCrypto { get; }

        decimal MinimumQuantity { get; }

        decimal MaximumQuantity { get; }

        bool IsMinimumQuantityMet { get; }

        /// <summary>
        /// The order's value in the account's currency; null when it cannot be valued.
        /// </summary>
        decimal? MoneyEquivalent { get; }

        decimal MaximumMoneyEquivalent { get; }

        /// <summary>
        /// The price the order's summary values a unit at.
        /// </summary>
        decimal? StakeSummaryPrice { get; }

        /// <summary>
        /// That price, while the order is entered in crypto units.
        /// </summary>
        decimal? StakeSummaryPriceCrypto { get; }
    }
}
