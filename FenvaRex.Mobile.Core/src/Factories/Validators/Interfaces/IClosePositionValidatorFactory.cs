/*
 * Declares a factory returning a non-generic FluentValidation IValidator for closing a position.
 */
using System.Runtime.CompilerServices;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators.Interfaces
{
    public interface IClosePositionValidatorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IValidator Create();
    }
}
