/*
 * Declares a parameterless factory returning the non-generic FluentValidation validator for
 * price-alert expiration.
 */
using System.Runtime.CompilerServices;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators.Interfaces
{
    public interface IPriceAlertExpirationValidatorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IValidator Create();
    }
}
