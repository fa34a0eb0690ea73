/*
 * Contract for valuing a number of shares on a market at the price for one direction.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface ITotalValueCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Money CalculateTotalValue(IMarket market, Direction direction, decimal numberOfShares);
    }
}
