/*
 * Converts a market's minimum stop distance, normal or guaranteed, into a price distance at a
 * given price.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class DistanceCalculator : MarketCalculatorBase, IDistanceCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DistanceCalculator()
        {
        }
    

        public decimal CalculateMinDistanceValue(IMarket market, decimal price, bool isGuaranteed = false)
        {
            // The guaranteed flag picks both the distance and its units, so the two always come
            // from the same setting.
            var distance = isGuaranteed ? market.GuaranteedOrderMinDistance : market.MinDistance;
            var units = isGuaranteed ? market.GuaranteedMinDistanceUnits : market.MinDistanceUnits;
            // A market with no minimum distance yields zero. For example 2 percent of a price of
            // 150 gives 3, and 5 points with BetPer 1 and divisor 10000 give 0.0005.
            if (!distance.HasValue)
                return 0;
            // A percentage is taken of the price; points are turned into a price distance.
            return units == DistanceUnits.Percentage
                ? price * distance.Value / 100
                : distance.Value * market.BetPer / market.PointFactorDivisor;
        }
    }
}
