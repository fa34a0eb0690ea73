/*
 * Builds a FluentValidation IValidator from a TProperties value. TProperties is contravariant, so
 * a factory for a base type also serves where a derived type is expected.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FluentValidation;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Factories.Validators.Interfaces
{
    public interface IValidatorFactory<in TProperties>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [UiMethod(UiThreadUsage.NotApplicable)]
        IValidator Create(TProperties properties);
    }
}
