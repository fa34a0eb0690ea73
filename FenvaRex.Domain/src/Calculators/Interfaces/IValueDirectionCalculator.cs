/*
 * Contract for classifying whether a value moved up, down or not at all from its previous value.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IValueDirectionCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ValueMoved GetValueDirection(decimal newValue, decimal oldValue);
    }
}
