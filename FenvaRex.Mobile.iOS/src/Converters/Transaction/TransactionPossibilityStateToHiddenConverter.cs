/*
 * Declares an MvvmCross converter typed from TransactionPossibilityState to bool; the string-typed
 * converter in this namespace creates and holds an instance of it.
 */
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.Validation.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Services;
using MvvmCross;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Transaction
{
  public class TransactionPossibilityStateToHiddenConverter : MvxValueConverter<TransactionPossibilityState, bool>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TransactionPossibilityStateToHiddenConverter() : base()
    {
    }
  }
}
