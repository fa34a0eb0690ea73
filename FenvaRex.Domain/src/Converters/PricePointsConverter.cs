/*
 * Converts between a price and points with two inverse formulas, so one undoes the other for the
 * same divisor, betPer and conversion factor.
 */
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Converters
{
    [SingleInstanceIoCRegistration(false)]
    public class PricePointsConverter : Interfaces.IPricePointsConverter
    {

    

        public decimal ConvertPriceToPoints(decimal price, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor)
        {
            // Example: price 0.5, divisor 100, betPer 2, factor 1 gives 0.5*100/2 = 25 points; a
            // zero betPer or factor makes this decimal division throw.
            return price * pointFactorDivisor / (betPer * trailingStopConversionFactor);
        }

        public decimal ConvertPointsToPrice(decimal points, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor)
        {
            return points * betPer * trailingStopConversionFactor / pointFactorDivisor;
        }
    }
}
