using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Shared.Abstractions.ViewModels.ValidationProperties
{
    /// <summary>
    /// What the order validator reads of an order, in this tree's terms: the quantity's bounds are its market's (the
    /// minimum for an order, the maximum for its direction), and an order is guaranteed when its stop loss is.
    /// </summary>
    public static class OrderValidationPropertiesExtensions
    {
        extension(IOrderProperties properties)
        {
            public bool IsMinimumQuantityMet => ((ITransactionProperties)properties).Quantity is decimal quantity
                && ((ITransactionProperties)properties).Market.SatisfiesMinimumQuantityForOrder(quantity);

            public bool IsMaximumQuantityMet => ((ITransactionProperties)properties).Quantity is decimal quantity
                && ((ITransactionProperties)properties).Market.SatisfiesMaxQuantityForDirection(quantity, properties.Direction);

            public decimal MinimumQuantityForTrade => ((ITransactionProperties)properties).Market.WebMinSize ?? 0m;

            public decimal QuantityMaximumForTrade => ((ITransactionProperties)properties).Market.GetMaxLimitForDirection(properties.Direction);

            /// <summary>
            /// This tree's markets set no upper bound on an order's price (as GetMaxLimitForDirection, the largest decimal
            /// stands for none).
            /// </summary>
            public decimal MaximumPriceValue => decimal.MaxValue;

            public bool IsGuaranteed => (properties as ITransactionLimitOptionsProperties)?.StopLossOption?.Guaranteed == true;
        }
    }
}
