/*
 * Declares a stop-loss validator factory that takes a TransactionMode and a Func yielding
 * IStopLossProperties, so the properties arrive as a delegate rather than a value.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Enums;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators.Interfaces
{
    public interface IStopLossValidatorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IValidator Create(TransactionMode mode, Func<IStopLossProperties> stopLossProperties);
    }
}
