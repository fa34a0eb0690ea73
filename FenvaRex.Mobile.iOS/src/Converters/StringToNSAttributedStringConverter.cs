/*
 * Declares an MvvmCross converter typed from plain strings to NSAttributedString, the Foundation
 * type that carries text together with styling attributes.
 */
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.iOS.Extensions;
using Foundation;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Converters
{
  public class StringToNSAttributedStringConverter : MvxValueConverter<string, NSAttributedString>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public StringToNSAttributedStringConverter() : base()
    {
    }
  }
}
