using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Calculators
{
  /// <inheritdoc />
  public class AssociatedPositionsCalculator : IAssociatedPositionsCalculator
  {
    /// <summary>
    /// No state or dependencies are held.
    /// </summary>
    public AssociatedPositionsCalculator()
    {
    }
  

    /// <summary>
    /// A trade in the positions' direction adds to them; one against them reduces them, and
    /// reverses them when it is larger.
    /// </summary>
    public decimal CalculateAssociatedQuantity(IEnumerable<IPosition> positionsForMarket, decimal? currentQuantity, bool isTradeSameDirection, out bool isReversingPosition)
    {
        var positionsQuantity = positionsForMarket.Sum(position => position.Quantity.Value);
        var quantity = currentQuantity ?? 0;
        isReversingPosition = !isTradeSameDirection && quantity > positionsQuantity;
        return isTradeSameDirection ? positionsQuantity + quantity : Math.Abs(positionsQuantity - quantity);
    }

    /// <summary>
    /// A reversing trade opens at the trade price; one in the same direction averages in at the
    /// trade price; a reducing trade leaves the positions' own average price.
    /// </summary>
    public decimal CalculateWeightedPrice(IList<IPosition> positionsForMarket, decimal? currentQuantity, decimal currentPrice, Direction tradeDirection, Direction existingPositionsDirection, decimal quantitySum, bool isReversingPosition)
    {
        if (isReversingPosition)
            return currentPrice;
        var positionsValue = positionsForMarket.Sum(position => position.OpenPrice.Value * position.Quantity.Value);
        if (tradeDirection == existingPositionsDirection)
            return quantitySum == 0 ? currentPrice : (positionsValue + currentPrice * (currentQuantity ?? 0)) / quantitySum;
        var positionsQuantity = positionsForMarket.Sum(position => position.Quantity.Value);
        return positionsQuantity == 0 ? currentPrice : positionsValue / positionsQuantity;
    }
    }
}
