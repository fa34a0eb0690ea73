/*
 * A generic base for FluentValidation property validators. It takes three messages, one each for a
 * value that is too low, too high or not positive, each built on demand through a Func.
 */
using System;
using System.Runtime.CompilerServices;
using FluentValidation.Validators;

namespace FenvaRex.Domain.Validators.Base
{
    public abstract class AboveAndBelowValidatorBase<T> : PropertyValidatorBase<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AboveAndBelowValidatorBase(Func<string> tooLow, Func<string> tooHigh, Func<string> nonpositiveValue)
        {
        }
    }
}
