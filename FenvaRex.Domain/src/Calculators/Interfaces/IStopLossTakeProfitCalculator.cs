/*
 * Contract for converting among prices, points and profit or loss for stop-loss and take-profit
 * orders, using direction, the market's point divisor, bet-per and conversion factors. The
 * price-to-points and points-to-price methods form a pair, while the PnL methods also take
 * quantity and a calculation input.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IStopLossTakeProfitCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Money CalculatePnLFromPrice(Direction direction, decimal orderPrice, decimal tradePrice, decimal quantity, decimal pointFactorDivisor, decimal betPer, decimal quantityConversionFactor, decimal trailingStopConversionFactor, IPnLCalculationInput pnLCalculationInput);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculatePointsFromPrice(Direction direction, decimal orderPrice, decimal tradePrice, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculatePriceFromPoints(Direction direction, decimal currentPrice, decimal points, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor);

        /// <summary>
        /// The result is nullable, so callers must handle the case where no points are returned for
        /// the given profit or loss.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal? CalculatePointsFromPnL(decimal profitLoss, decimal quantity, decimal quantityConversionFactor, decimal trailingStopConversionFactor, IPnLCalculationInput pnLCalculationInput);
    }
}
