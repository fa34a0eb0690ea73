/*
 * Summarises an order's estimated value, fees and total, with an estimated quantity when one is
 * given. The money fields are fixed when the object is built, while QuantityType stays settable.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Models.Enums;
    using FenvaRex.Domain.Models.Interfaces;

    public class CryptoOrderSummaryV2 : ICryptoOrderSummaryV2
    {
        private readonly Money estimatedValue;
        private readonly Money fees;
        private readonly Money totalValue;
        private readonly decimal estimatedQuantity;
        private MarketOrderQuantityType quantityType;

        /// <summary>
        /// This form leaves EstimatedQuantity at zero, whereas the four-argument form below also
        /// sets it.
        /// </summary>
        public CryptoOrderSummaryV2(Money estimatedValue, Money fees, Money totalValue)
        {
            this.estimatedValue = estimatedValue;
            this.fees = fees;
            this.totalValue = totalValue;
        }

        public CryptoOrderSummaryV2(decimal estimatedQuantity, Money estimatedValue, Money fees, Money totalValue)
        {
            this.estimatedQuantity = estimatedQuantity;
            this.estimatedValue = estimatedValue;
            this.fees = fees;
            this.totalValue = totalValue;
        }

        public Money EstimatedValue => this.estimatedValue;

        public Money Fees => this.fees;

        public Money TotalValue => this.totalValue;

        public decimal EstimatedQuantity => this.estimatedQuantity;

        /// <summary>
        /// The only mutable member. No constructor sets it, so it holds the enum's default value
        /// until a caller assigns one.
        /// </summary>
        public MarketOrderQuantityType QuantityType
        {
            get => this.quantityType;
            set => this.quantityType = value;
        }

        /// <summary>
        /// EstimatedQuantity and QuantityType are not checked, so a summary that has a quantity but
        /// three empty amounts still counts as empty.
        /// </summary>
        public bool AreEmpty => this.estimatedValue.IsEmpty && this.fees.IsEmpty && this.totalValue.IsEmpty;
    }
}
