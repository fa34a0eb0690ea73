/*
 * Declares an MvvmCross converter typed from the FormattedText model to bool, holding no state and
 * built through the base constructor.
 */
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.FormattedText;
using MvvmCross.Converters;
using MvvmCross.UI;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Common
{
  public class FormattedTextToVisibilityConverter : MvxValueConverter<FormattedText, bool>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FormattedTextToVisibilityConverter() : base()
    {
    }
  }
}
