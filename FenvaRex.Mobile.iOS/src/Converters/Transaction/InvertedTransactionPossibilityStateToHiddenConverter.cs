/*
 * Declares an MvvmCross converter typed from TransactionPossibilityState to bool. It is a separate
 * class from TransactionPossibilityStateToHiddenConverter and holds no state of its own.
 */
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.Validation.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Services;
using MvvmCross;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Transaction
{
  public class InvertedTransactionPossibilityStateToHiddenConverter : MvxValueConverter<TransactionPossibilityState, bool>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public InvertedTransactionPossibilityStateToHiddenConverter() : base()
    {
    }
  }
}
