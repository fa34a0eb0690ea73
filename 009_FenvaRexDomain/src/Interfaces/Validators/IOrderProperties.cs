namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface IOrderProperties : ITransactionProperties, ITradeValidationProperties
    {
        /// <summary>
        /// Null when the order has no price yet.
        /// </summary>
        decimal? OrderPrice { get; }
    }
}
