/*
 * Converts between prices, points and profit and loss for a market. The price-to-points conversion
 * and its reverse take a direction, the P&L conversion takes a quantity and a calculation input,
 * and the knockout conversion gives an underlying price.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ITransactionLimitService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculatePointsFromPrice(Direction direction, decimal orderPrice, decimal tradePrice, IMarket market);

        /// <summary>
        /// The only nullable result here, so callers must handle a null in place of points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal? CalculatePointsFromPnL(decimal profitAndLoss, decimal quantity, IMarket market, IPnLCalculationInput pnlCalculationInput);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculatePriceFromPoints(Direction direction, decimal currentPrice, decimal points, IMarket market);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculateUnderlyingPriceFromKnockoutPrice(decimal price, decimal points, IMarket market);
    }
}
