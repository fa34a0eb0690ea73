/*
 * Makes a spread calculator from a market's bet-per amount, point factor divisor and optional
 * price decimal places.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Calculators;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    public class SpreadCalculatorFactory : ISpreadCalculatorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SpreadCalculatorFactory()
        {

        }
    

        public ISpreadCalculator Create(decimal marketBetPer, int marketPointFactorDivisor, int? marketPriceDecimalPlaces, MarketUnderlyingType marketUnderlyingType)
        {
            // Every call returns a new ForexSpreadCalculator.
            return new ForexSpreadCalculator(marketBetPer, marketPointFactorDivisor, marketPriceDecimalPlaces);
        }
    }
}
