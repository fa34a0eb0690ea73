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

    public decimal CalculateSumOfQuantities(IEnumerable<IPosition> positionsForMarket) =>
        positionsForMarket.Sum(position => position.Quantity.Value);

    public decimal WeightedAveragePriceOf(IEnumerable<IPosition> positionsForMarket)
    {
        var quantity = CalculateSumOfQuantities(positionsForMarket);
        return quantity == 0 ? 0 : positionsForMarket.Sum(position => position.OpenPrice.Value * position.Quantity.Value) / quantity;
    }

    /// <summary>
    /// The positions' P&amp;L is in the account currency (currencyId) already.
    /// </summary>
    public decimal ProfitLossWithFixedQuantity(IEnumerable<IPosition> positionsForMarket, decimal? quantity, decimal level, string currencyId)
    {
        var remaining = quantity ?? 0;
        var profitLoss = 0m;
        foreach (var position in positionsForMarket)
        {
            var positionQuantity = position.Quantity.Value;
            if (remaining <= 0 || positionQuantity == 0)
                break;
            var closed = Math.Min(remaining, positionQuantity);
            profitLoss += position.CalculateProfitAndLoss(level).Value * closed / positionQuantity;
            remaining -= closed;
        }
        return profitLoss;
    }

    public decimal OutstandingPL(IEnumerable<IPosition> positionsForMarket, string currencyId) =>
        positionsForMarket.Sum(position => position.LastValue?.ProfitAndLoss.Value ?? 0);
    }
}
