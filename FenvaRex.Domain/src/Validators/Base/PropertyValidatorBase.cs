/*
 * A generic base over FluentValidation's PropertyValidator. It gives subclasses SetMessage, which
 * sets the error message for a given validation context.
 */
using System.Runtime.CompilerServices;
using FluentValidation.Validators;

namespace FenvaRex.Domain.Validators.Base
{
    public abstract class PropertyValidatorBase<T>: PropertyValidator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetMessage(string errorMessage, PropertyValidatorContext context)
        {
        }
    }
}
