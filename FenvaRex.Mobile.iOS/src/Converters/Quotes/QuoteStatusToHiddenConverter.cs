/*
 * Declares an MvvmCross converter typed from the QuoteStatus domain enum to bool, with no state.
 */
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Quotes
{
  public class QuoteStatusToHiddenConverter : MvxValueConverter<QuoteStatus, bool>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public QuoteStatusToHiddenConverter() : base()
    {
    }
  }
}
