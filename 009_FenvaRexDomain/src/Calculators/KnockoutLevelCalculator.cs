using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Converters.Interfaces;
using FenvaRex.Domain.Models;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Has a single-instance IoC registration, so one shared instance serves every caller and it
    /// must hold no per-call state.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class KnockoutLevelCalculator : IKnockoutLevelCalculator
    {
        /// <summary>
        /// Turns between prices and points when knockout levels are stepped from the underlying
        /// price.
        /// </summary>
        private readonly IPricePointsConverter _pricePointsConverter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KnockoutLevelCalculator(IPricePointsConverter pricePointsConverter)
        {
            _pricePointsConverter = pricePointsConverter;
        }
    

        /// <summary>
        /// The first level sits the minimum distance away from the price (below the sell price for
        /// a bull, above the buy price for a bear), on a multiple of the increment; further levels
        /// step away from the price by the increment.
        /// </summary>
        public IList<decimal> CalculateFirstKnockoutLevels(decimal underlyingBuyPrice, decimal underlyingSellPrice, decimal? knockoutMinDistance, decimal? knockoutIncrement, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor, KnockoutMarketType knockoutMarketType, int knockoutLevels)
        {
            var increment = _pricePointsConverter.ConvertPointsToPrice(knockoutIncrement ?? 0, pointFactorDivisor, betPer, trailingStopConversionFactor);
            var minDistance = _pricePointsConverter.ConvertPointsToPrice(knockoutMinDistance ?? 0, pointFactorDivisor, betPer, trailingStopConversionFactor);
            var isBull = knockoutMarketType == KnockoutMarketType.MarketBullType;
            var start = isBull ? underlyingSellPrice - minDistance : underlyingBuyPrice + minDistance;
            if (increment > 0)
                start = (isBull ? Math.Floor(start / increment) : Math.Ceiling(start / increment)) * increment;
            var levels = new List<decimal> { start };
            levels.AddRange(CalculateNextKnockoutLevels(start, knockoutIncrement, pointFactorDivisor, betPer, trailingStopConversionFactor, knockoutMarketType, knockoutLevels - 1));
            return levels;
        }

        public IList<decimal> CalculateNextKnockoutLevels(decimal startingLevel, decimal? knockoutIncrement, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor, KnockoutMarketType knockoutMarketType, int knockoutLevels)
        {
            var increment = _pricePointsConverter.ConvertPointsToPrice(knockoutIncrement ?? 0, pointFactorDivisor, betPer, trailingStopConversionFactor);
            var step = knockoutMarketType == KnockoutMarketType.MarketBullType ? -increment : increment;
            return Enumerable.Range(1, Math.Max(knockoutLevels, 0)).Select(i => startingLevel + step * i).ToList();
        }
    }
}
