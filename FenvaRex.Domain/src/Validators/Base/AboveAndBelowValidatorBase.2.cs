/*
 * Holds three message factories that subclasses use to report a value that is too low, too high,
 * or not positive. Subclasses that skip a check pass null for that factory. They then invoke it
 * with ?., and SetMessage turns a null result into an empty message.
 */
using System;
using FluentValidation;
using FluentValidation.Validators;
#nullable enable

namespace FenvaRex.Domain.Validators.Base
{
    public abstract class AboveAndBelowValidatorBase<T, TProperty> : PropertyValidatorBase<T, TProperty>
    {
        protected readonly Func<string> TooLow;
        protected readonly Func<string> TooHigh;
        protected readonly Func<string> NonpositiveValue;

        protected AboveAndBelowValidatorBase(Func<string> tooLow, Func<string> tooHigh, Func<string> nonpositiveValue)
        {
            TooLow = tooLow;
            TooHigh = tooHigh;
            NonpositiveValue = nonpositiveValue;
        }
    }
}
