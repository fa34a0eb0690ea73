/*
 * Declares a factory for the order-expiration validator; dateTimeValidation defaults to true when
 * callers omit it.
 */
using System.Runtime.CompilerServices;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators.Interfaces
{
    public interface IOrderExpirationValidatorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IValidator Create(bool dateTimeValidation = true);
    }
}
