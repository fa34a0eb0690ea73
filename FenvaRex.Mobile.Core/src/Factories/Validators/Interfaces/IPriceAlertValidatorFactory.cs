/*
 * Declares a factory returning a FluentValidation validator typed to IPriceAlertDetailsViewModel,
 * so it validates that view model directly.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators.Interfaces
{
    public interface IPriceAlertValidatorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IValidator<IPriceAlertDetailsViewModel> Create();
    }
}
