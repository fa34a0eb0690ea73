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
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculateAssociatedQuantity(IEnumerable<IPosition> positionsForMarket, decimal? currentQuantity, bool isTradeSameDirection, out bool isReversingPosition);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculateWeightedPrice(IList<IPosition> positionsForMarket, decimal? currentQuantity, decimal currentPrice, Direction tradeDirection, Direction existingPositionsDirection, decimal quantitySum, bool isReversingPosition);
    }
}
