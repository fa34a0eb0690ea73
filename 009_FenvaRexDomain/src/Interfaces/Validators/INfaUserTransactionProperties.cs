using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface INfaUserTransactionProperties : ITransactionProperties, ITradeValidationProperties
    {
        /// <summary>
        /// Number of decimal places of the market's prices.
        /// </summary>
        int MarketPrecision { get; }
        IPosition TransactionResult { get; }
    }
}
