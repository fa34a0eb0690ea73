/*
 * Builds a spread calculator from four market settings passed as plain values.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface ISpreadCalculatorFactory
    {
        /// <summary>
        /// marketBetPer is a non-null decimal, while IMarketFactory takes betPer as decimal?, so a
        /// null has to be resolved before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ISpreadCalculator Create(decimal marketBetPer, int marketPointFactorDivisor, int? marketPriceDecimalPlaces, MarketUnderlyingType marketUnderlyingType);
    }
}
