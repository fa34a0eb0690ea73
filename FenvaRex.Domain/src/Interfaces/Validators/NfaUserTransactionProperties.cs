namespace FenvaRex.Domain.Interfaces.Validators
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models.Interfaces;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The nfa user transaction properties.
    /// </summary>
    public class NfaUserTransactionProperties : INfaUserTransactionProperties
    {
        /// <summary>
        /// The _direction.
        /// </summary>
        private Direction _direction;

        /// <summary>
        /// Initializes a new instance of the <see cref="NfaUserTransactionProperties"/> class.
        /// </summary>
        /// <param name="market">
        /// The market.
        /// </param>
        /// <param name="direction">
        /// The direction.
        /// </param>
        /// <param name="isHedgeSelected">
        /// The is hedge selected.
        /// </param>
        /// <param name="marketPrecision">
        /// The market precision.
        /// </param>
        /// <param name="transactionResult">
        /// The transaction result.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NfaUserTransactionProperties(
            IMarket market,
            Direction direction,
            bool isHedgeSelected,
            int marketPrecision,
            IPosition transactionResult)
        {
            Market = market;
            _direction = direction;
            IsHedgeSelected = isHedgeSelected;
            MarketPrecision = marketPrecision;
            TransactionResult = transactionResult;
        }

        /// <summary>
        /// Gets the market.
        /// </summary>
        public IMarket Market { get; }

        /// <summary>
        /// Gets the quantity.
        /// </summary>
        public decimal? Quantity { get; }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        public Direction Direction 
        { 
            // The value is kept in the private
            // _direction field, separate from the values that are fixed in the constructor:
            // market, hedge selection, market precision and transaction result.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _direction;
            set
            {
                _direction = value;
                
            }
        }

        /// <summary>
        /// Gets a value indicating whether is hedge selected.
        /// </summary>
        public bool IsHedgeSelected { get; }

        /// <summary>
        /// Gets the market precision.
        /// </summary>
        public int MarketPrecision { get; }

        /// <summary>
        /// Gets the transaction result.
        /// </summary>
        public IPosition TransactionResult { get; }

        public decimal? SelectedQuantity => Quantity;

        public bool HasFixedQuantity { get; set; }

        public bool IsMarketOrder { get; set; }

        public bool DirectionPutOnHold { get; set; }
    }
}
