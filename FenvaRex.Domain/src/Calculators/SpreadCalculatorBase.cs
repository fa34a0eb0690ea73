/*
 * Turns an offer and a bid into a spread in points, (offer - bid) times the point-factor divisor
 * over bet-per, and leaves rounding and display text to the derived CalculateSpread.
 */
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    internal abstract class SpreadCalculatorBase : MarketCalculatorBase, ISpreadCalculator
    {
        private const int DefaultPriceDecimalPlaces = 0;
        private const int Additional = 1;
        private readonly decimal _betPer;
        private readonly int _pointFactorDivisor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract ISpread CalculateSpread(decimal spreadValue);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SpreadCalculatorBase(decimal marketBetPer, int marketPointFactorDivisor, int? marketPriceDecimalPlaces)
        {
            _betPer = marketBetPer;
            // Stored precision is the market's decimal places, or zero when unknown, plus one; a
            // two-place market gives 3.
            PriceDecimalPlaces = marketPriceDecimalPlaces.GetValueOrDefault(DefaultPriceDecimalPlaces) + Additional;
            _pointFactorDivisor = marketPointFactorDivisor;
        }
        protected int PriceDecimalPlaces { get; }
    

        public ISpread Calculate(decimal offer, decimal bid)
        {
            // An offer of 1.2503 and a bid of 1.2500, with divisor 10000 and bet-per 1, give 3.
            var spreadValue = (offer - bid) * _pointFactorDivisor / _betPer;
            return CalculateSpread(spreadValue);
        }
    }
}
