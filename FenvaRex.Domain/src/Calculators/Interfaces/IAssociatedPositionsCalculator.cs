/*
 * Contract for combining one market's open positions: summing their quantities, averaging their
 * open prices by weight, working out how much of an incoming trade they absorb, and valuing them
 * as profit or loss in a given currency. CalculateWeightedPrice takes a reversing flag and a
 * quantity sum, the same kinds of value that CalculateAssociatedQuantity reports through its out
 * parameter and CalculateSumOfQuantities returns.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IAssociatedPositionsCalculator
    {
        /// <summary>
        /// The out flag reports whether the trade would reverse the existing positions rather than
        /// only add to or reduce them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculateAssociatedQuantity(IEnumerable<IPosition> positionsForMarket, decimal? currentQuantity, bool isTradeSameDirection, out bool isReversingPosition);

        /// <summary>
        /// Needs both the trade's direction and the existing positions' direction, so it can tell
        /// an added trade from an opposing one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculateWeightedPrice(IList<IPosition> positionsForMarket, decimal? currentQuantity, decimal currentPrice, Direction tradeDirection, Direction existingPositionsDirection, decimal quantitySum, bool isReversingPosition);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculateSumOfQuantities(IEnumerable<IPosition> positionsForMarket);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal WeightedAveragePriceOf(IEnumerable<IPosition> positionsForMarket);

        /// <summary>
        /// P&amp;L of closing the given quantity of the positions, oldest first, at the level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal ProfitLossWithFixedQuantity(IEnumerable<IPosition> positionsForMarket, decimal? quantity, decimal level, string currencyId);

        /// <summary>
        /// P&amp;L the positions hold now.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal OutstandingPL(IEnumerable<IPosition> positionsForMarket, string currencyId);
    }
}
