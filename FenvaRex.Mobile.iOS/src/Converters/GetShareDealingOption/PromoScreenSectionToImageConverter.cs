/*
 * Declares an MvvmCross converter typed from PromoScreenSection to UIImage; the static using
 * brings that enum's members into scope by their bare names.
 */
using FenvaRex.Mobile.Core.Presenters.GetShareDealingAccount.Abstractions;
using MvvmCross;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;
using UIKit;
using static FenvaRex.Mobile.Core.Enums.GetShareDealingAccount.PromoScreenSection;
using FenvaRex.Mobile.Core.Enums.GetShareDealingAccount;

namespace FenvaRex.Mobile.iOS.Converters.GetShareDealingOption
{
  public class PromoScreenSectionToImageConverter : MvxValueConverter<PromoScreenSection, UIImage>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PromoScreenSectionToImageConverter() : base()
    {
    }
  }
}
