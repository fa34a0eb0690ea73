/*
 * Produces knockout levels for an underlying market. The numeric lists use point settings that the
 * injected price-points converter turns into prices: the first level is snapped to the increment
 * grid, and further levels step away from the price. The asynchronous methods build level objects
 * straight from the ask price. They give either fixed percentage buffers below it for spread bets,
 * or a ladder of levels on both sides of it or beyond a pivot. Their results are filtered and
 * sorted ascending, and they return already-completed tasks.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Converters.Interfaces;
using FenvaRex.Domain.Models;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Calculators
{
    [SingleInstanceIoCRegistration(false)]
    public class KnockoutLevelCalculator : IKnockoutLevelCalculator
    {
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
            // A missing increment or minimum distance counts as zero points.
            var increment = _pricePointsConverter.ConvertPointsToPrice(knockoutIncrement ?? 0, pointFactorDivisor, betPer, trailingStopConversionFactor);
            var minDistance = _pricePointsConverter.ConvertPointsToPrice(knockoutMinDistance ?? 0, pointFactorDivisor, betPer, trailingStopConversionFactor);
            var isBull = knockoutMarketType == KnockoutMarketType.MarketBullType;
            var start = isBull ? underlyingSellPrice - minDistance : underlyingBuyPrice + minDistance;
            // Snapping rounds away from the price: down for bulls, up for bears. For example a
            // bull start of 1.23456 with increment 0.0005 is 2469.12 steps, which floors to
            // 1.2345. A zero increment skips snapping, which also avoids dividing by zero.
            if (increment > 0)
                start = (isBull ? Math.Floor(start / increment) : Math.Ceiling(start / increment)) * increment;
            var levels = new List<decimal> { start };
            // The first level counts toward knockoutLevels, so one fewer is requested; asking for
            // zero or fewer still yields the single start level.
            levels.AddRange(CalculateNextKnockoutLevels(start, knockoutIncrement, pointFactorDivisor, betPer, trailingStopConversionFactor, knockoutMarketType, knockoutLevels - 1));
            return levels;
        }

        public IList<decimal> CalculateNextKnockoutLevels(decimal startingLevel, decimal? knockoutIncrement, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor, KnockoutMarketType knockoutMarketType, int knockoutLevels)
        {
            var increment = _pricePointsConverter.ConvertPointsToPrice(knockoutIncrement ?? 0, pointFactorDivisor, betPer, trailingStopConversionFactor);
            var step = knockoutMarketType == KnockoutMarketType.MarketBullType ? -increment : increment;
            // Level i lies i increments from the start, so the start itself is excluded. A bear at
            // 100 with a converted increment of 2 and three levels gives 102, 104 and 106.
            return Enumerable.Range(1, Math.Max(knockoutLevels, 0)).Select(i => startingLevel + step * i).ToList();
        }

        /// <summary>
        /// The levels one list offers on each side of the price.
        /// </summary>
        private const int LevelsPerSide = 20;

        /// <summary>
        /// A spread bet's buffers, in percent of the ask price.
        /// </summary>
        private static readonly decimal[] BufferPercents = { 1m, 2m, 3m, 5m, 7.5m, 10m, 15m, 20m, 25m, 30m };

        public Task<IList<IKnockoutLevel>> CalculateBufferLevelsAsync(decimal askPrice, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Each buffer becomes a spread-bettable level that percentage below the ask, and only
            // the one percent buffer is flagged, via index zero. Sorting ascending puts the thirty
            // percent buffer first, so an ask of 200 gives 140 up to 198.
            IList<IKnockoutLevel> levels = BufferPercents
                .Select((percent, index) => (IKnockoutLevel)new KnockoutLevel(askPrice * (100m - percent) / 100m, true, index == 0))
                .OrderBy(level => level.Value)
                .ToList();
            return Task.FromResult(levels);
        }

        /// <summary>
        /// The step between levels is the minimum distance; with none, one percent of the price.
        /// </summary>
        public Task<IList<IKnockoutLevel>> CalculateMarketKnockoutLevelsAsync(decimal askPrice, decimal? knockoutMinDistance, IKnockoutLevel pivotItem, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var distance = knockoutMinDistance.GetValueOrDefault();
            // With no minimum distance, an ask of 250 steps by 2.5.
            var step = distance > 0 ? distance : askPrice / 100m;
            var levels = new List<IKnockoutLevel>();
            if (pivotItem != null)
            {
                // The ladder extends away from the ask on the pivot's side and copies the pivot's
                // spread-bettable flag. A pivot of 90 below an ask of 100, with step 2, gives 88,
                // 86 and so on down to 50. A pivot equal to the ask steps upward.
                var away = pivotItem.Value < askPrice ? -step : step;
                levels.AddRange(Enumerable.Range(1, LevelsPerSide).Select(i => new KnockoutLevel(pivotItem.Value + away * i, pivotItem.IsSpreadBettable, false)));
            }
            else
            {
                for (var i = 0; i < LevelsPerSide; i++)
                {
                    // Without a pivot, twenty levels on each side start the minimum distance from
                    // the ask, and the nearest pair is flagged. With no distance, that nearest
                    // pair sits on the ask itself.
                    levels.Add(new KnockoutLevel(askPrice - distance - step * i, false, i == 0));
                    levels.Add(new KnockoutLevel(askPrice + distance + step * i, false, i == 0));
                }
            }

            // Dropping levels at or below zero matters for low prices, where the lower side or a
            // downward pivot ladder can go negative.
            IList<IKnockoutLevel> ordered = levels.Where(level => level.Value > 0).OrderBy(level => level.Value).ToList();
            return Task.FromResult(ordered);
        }
    }
}
