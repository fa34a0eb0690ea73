/*
 * Read-only contract for the amount part of an order ticket. It covers the quantity, its error and
 * message text, a command for tapping the error, and the decimal places for the quantity. It also
 * has flags for whether the amount field has focus and whether the ticket is advanced, and is both
 * bindable and a conditional amount label holder.
 */
#region Using Directives

using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Orders
{
    public interface IAmountPOBase : IBindableBase, IConditionalAmountTextLabelHolder
    {
        /// <summary>
        /// Quantity is decimal?, so consumers must handle null separately from 0.
        /// </summary>
        decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string QuantityError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
            
        IMvxAsyncCommand QuantityErrorTappedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// QuantityDecimalPlaces is the count of decimals shown for Quantity; a value of 2 would
        /// allow figures like 1.25.
        /// </summary>
        int QuantityDecimalPlaces
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
            
        string QuantityMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool AmountFocused
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsAdvancedTicket
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
