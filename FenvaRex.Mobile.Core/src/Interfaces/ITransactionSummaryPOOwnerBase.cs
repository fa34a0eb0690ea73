/*
 * Declares an MvvmCross property-changed source exposing a transaction-summary presentation object
 * and a visibility flag for the set TP/SL text.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Interfaces
{
    /// <summary>
    /// Covariant (out T): an owner of a derived summary type can be used wherever an owner of its
    /// base summary type is expected.
    /// </summary>
    public interface ITransactionSummaryPOOwnerBase<out T> : IMvxNotifyPropertyChanged where T : ITransactionSummaryPOBase
    {
        T TransactionSummaryPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsSetTpSlTextVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
