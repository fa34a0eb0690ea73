/*
 * Presents StockTransfersWebBrowserViewModel through SecureMessageWebBrowserFragmentBase in the
 * flyout content area, on the back stack. Its body is empty, so all behaviour comes from that base
 * class and from the presentation attributes.
 */
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.WebBrowser.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.WebBrowser;

[CiDetailPresentation(popBackStack: MvxPopBackStack.Immediate, FragmentContentId = Resource.Id.flyout_content, AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments." + nameof(StockTransfersWebBrowserFragment))]
public class StockTransfersWebBrowserFragment : SecureMessageWebBrowserFragmentBase<StockTransfersWebBrowserViewModel>
{
}
