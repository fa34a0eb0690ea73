/*
 * Contract for building a trade simulation, either from a simulated order response for a quantity,
 * direction and market, or for a knockout trade at a knockout price with an optional multiplier.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface ITradeSimulationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeSimulation Calculate(decimal? quantity, Direction direction, IMarket market, ISimulateTradeOrderResponse simulateTradeOrderResponse);

        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeSimulation CalculateForKnockoutTrade(decimal? quantity, decimal koPrice, IMarket market, Direction direction, decimal? multiplier = null);
    }
}
