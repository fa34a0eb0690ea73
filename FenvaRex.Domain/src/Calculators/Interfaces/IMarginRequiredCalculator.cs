/*
 * Contract for the margin a trade needs, either from a trade simulation response or, for a
 * knockout trade, from quantity, knockout price, market, direction and an optional multiplier.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IMarginRequiredCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Money Calculate(ISimulateTradeOrderResponse simulateTradeOrderResponse);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Money CalculateForKnockoutTrade(decimal quantity, decimal koPrice, IMarket market, Direction direction, decimal? multiplier);
    }
}
