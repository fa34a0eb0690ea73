/*
 * Classifies a new value against the old one as up, down or no change.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    internal class ValueDirectionCalculator : IValueDirectionCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValueDirectionCalculator()
        {
        }
    

        public ValueMoved GetValueDirection(decimal newValue, decimal oldValue)
        {
            if (newValue > oldValue)
                return ValueMoved.Up;
            // Equal values, including 1.0 against 1.00, fall through to NoChange.
            return newValue < oldValue ? ValueMoved.Down : ValueMoved.NoChange;
        }
    }
}
