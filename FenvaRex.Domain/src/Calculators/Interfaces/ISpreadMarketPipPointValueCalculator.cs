/*
 * Contract for the money value of one point of a spread bet, from quantity and factor.
 */
using FenvaRex.Domain.Models;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface ISpreadMarketPipPointValueCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Money Calculate(decimal quantity, decimal quantityConversionFactor);
    }
}
