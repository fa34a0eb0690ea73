/*
 * Contract for turning a CFD quantity and its conversion factors into the money value of one
 * point, for a market currency and direction.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface ICfdMarketPipPointValueCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Money Calculate(decimal quantity, decimal trailingStopConversionFactor, decimal quantityConversionFactor, int marketCurrencyId, Direction direction);
    }
}
