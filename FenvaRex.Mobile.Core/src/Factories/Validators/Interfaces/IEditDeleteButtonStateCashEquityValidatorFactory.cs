/*
 * Declares a factory returning a FluentValidation validator of IOrderPO for the cash-equity
 * edit/delete button state.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators.Interfaces
{
    public interface IEditDeleteButtonStateCashEquityValidatorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IValidator<IOrderPO> Create();
    }
}
