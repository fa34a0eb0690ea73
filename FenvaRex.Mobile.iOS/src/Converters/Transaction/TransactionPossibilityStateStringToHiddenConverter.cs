/*
 * Declares a string-to-bool MvvmCross converter that creates its own
 * TransactionPossibilityStateToHiddenConverter in the constructor, one per instance, and keeps it
 * read-only in _baseConverter.
 */
using FenvaRex.Mobile.Core.Enums.Trade;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Transaction
{
  public class TransactionPossibilityStateStringToHiddenConverter : MvxValueConverter<string, bool>
  {
    private readonly TransactionPossibilityStateToHiddenConverter _baseConverter;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TransactionPossibilityStateStringToHiddenConverter()
    {
      _baseConverter = new TransactionPossibilityStateToHiddenConverter();
    }
  }
}
