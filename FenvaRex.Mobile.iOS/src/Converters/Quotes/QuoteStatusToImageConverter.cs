/*
 * Declares an MvvmCross converter typed from QuoteStatus to UIImage. It keeps two static read-only
 * image name strings, one for each quote state it names, shared by every instance.
 */
using FenvaRex.Mobile.Core.Configuration;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Domain.Enums;
using MvvmCross;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;
using UIKit;
using static FenvaRex.Domain.Enums.QuoteStatus;

namespace FenvaRex.Mobile.iOS.Converters.Quotes
{
  public class QuoteStatusToImageConverter : MvxValueConverter<QuoteStatus, UIImage>
  {
    private static readonly string QuoteAcceptedImage;
    private static readonly string QuotePendingImage;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public QuoteStatusToImageConverter() : base()
    {
    }
  }
}
