namespace FenvaRex.Domain.Calculators
{
    public partial class QuantityFromNotionalValueCalculator
    {
        /// <summary>
        /// The quantity a notional value buys at the price once the fees (a percentage of the value) are taken
        /// from it; no price, no quantity.
        /// </summary>
        public decimal Calculate(decimal notionalValue, decimal price, decimal feesPercent) =>
            price == 0 ? 0 : notionalValue / (price * (1 + feesPercent / PercentToFractionRatio));
    }
}
