/*
 * Contract shared by PnL calculators: Calculate values a position at a current price, and
 * IsCalculationRequired reports on the position last passed to Calculate.
 */
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IPnLCalculator
    {
        bool IsCalculationRequired { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Money Calculate(IPosition position, decimal currentPrice);
    }
}
