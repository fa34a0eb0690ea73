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

        /// <summary>
        /// The quantity the user has entered.
        /// </summary>
        decimal? SelectedQuantity { get; }

        /// <summary>
        /// Set when the entered quantity is all the market's associated positions hold.
        /// </summary>
        bool HasFixedQuantity { get; set; }

        bool IsMarketOrder { get; set; }

        /// <summary>
        /// Set while the market has open positions, whose direction the trade keeps.
        /// </summary>
        bool DirectionPutOnHold { get; set; }
    }
}
