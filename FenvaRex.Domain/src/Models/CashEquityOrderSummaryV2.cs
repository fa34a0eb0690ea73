namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Models.Interfaces;

    /// <summary>
    /// Share order cost breakdown; each part may be null when no figure is available.
    /// </summary>
    public class CashEquityOrderSummaryV2 : ICashEquityOrderSummaryV2
    {
        private readonly Money fxConversion;
        private readonly Money valueOfShares;
        private readonly Money commission;
        private readonly Money tax;
        private readonly Money totalValue;

        public CashEquityOrderSummaryV2(Money fxConversion, Money valueOfShares, Money commission, Money tax, Money totalValue)
        {
            this.fxConversion = fxConversion;
            this.valueOfShares = valueOfShares;
            this.commission = commission;
            this.tax = tax;
            this.totalValue = totalValue;
        }

        public Money FxConversion => this.fxConversion;

        public Money ValueOfShares => this.valueOfShares;

        public Money Commission => this.commission;

        public Money Tax => this.tax;

        public Money TotalValue => this.totalValue;

        /// <summary>
        /// True only when value of shares, total and commission are all empty; FX conversion and tax
        /// are ignored, so a summary holding just those still counts as empty.
        /// </summary>
        public bool AreEmpty => this.valueOfShares.IsEmpty && this.totalValue.IsEmpty && this.commission.IsEmpty;
    }
}
