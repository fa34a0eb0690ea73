/*
 * Converts a price to points and points back to a price, each call taking a point factor divisor,
 * a bet-per amount and a trailing-stop conversion factor.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Converters.Interfaces
{
    public interface IPricePointsConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal ConvertPriceToPoints(decimal price, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal ConvertPointsToPrice(decimal points, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor);
    }
}
