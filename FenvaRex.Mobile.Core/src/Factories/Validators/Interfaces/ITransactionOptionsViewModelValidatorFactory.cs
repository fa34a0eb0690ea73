/*
 * Declares a factory returning a FluentValidation validator whose type argument is
 * ITransactionLimitOptionsProperties.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators.Interfaces
{
    public interface ITransactionOptionsViewModelValidatorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IValidator<ITransactionLimitOptionsProperties> Create();
    }
}
