/*
 * Declares an MvvmCross converter typed from bool to UIImage, with two static read-only image name
 * strings, MoreImage and DoneImage, shared by every instance.
 */
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Presenters.Interfaces;
using MvvmCross;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Converters.Watchlists
{
  public class WatchlistEditingToButtonImageConverter : MvxValueConverter<bool, UIImage>
  {
    private static readonly string MoreImage;
    private static readonly string DoneImage;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WatchlistEditingToButtonImageConverter() : base()
    {
    }
  }
}
