/*
 * Presents WebBrowserViewModel in the flyout content area, on the back stack. It uses the shared
 * browser layout and web view container, does not let the WebView intercept touches, and hides the
 * bottom bar. All loading behaviour is inherited from WebBrowserFragmentBase.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.App;
using FenvaRex.Mobile.Droid.Controls.Card;
using FenvaRex.Mobile.Droid.Fragments.WebBrowser.Base;
using JetBrains.Annotations;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.WebBrowser;

[CiDetailPresentation(popBackStack: MvxPopBackStack.Immediate, FragmentContentId = Resource.Id.flyout_content, AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments." + nameof(WebBrowserFragment))]
public class WebBrowserFragment : WebBrowserFragmentBase<WebBrowserViewModel>
{
    
    protected override int FragmentId => Resource.Layout.fragmnet_web_browser;

    protected override int WebViewContainerId => Resource.Id.web_view_container;
    
    /// <summary>
    /// False leaves touch handling to the parent views rather than letting the WebView consume
    /// gestures.
    /// </summary>
    protected override bool ShouldWebViewInterceptTouches => false;

    protected override bool IsBottomBarVisible => false;
}
