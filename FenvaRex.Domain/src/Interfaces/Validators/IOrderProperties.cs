namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface IOrderProperties : ITransactionProperties, ITradeValidationProperties
    {
        /// <summary>
        /// Null when the order has no price yet.
        /// </summary>
        decimal? OrderPrice { get; }

        /// <summary>
        /// The order's value: its quantity at its price; null while either is missing.
        /// </summary>
        decimal? MoneyEquivalent => ((ITransactionProperties)this).Quantity * OrderPrice;
    }
}
