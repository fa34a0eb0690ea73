/*
 * Shows WebBrowserCachedViewModel in the flyout content of the ShellViewModel host. It takes its
 * WebView from WebBrowserCachedFragmentBase's provider. The overrides choose the shared browser
 * layout and container, keep the WebView from intercepting touches and hide the bottom bar.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.WebBrowser;

[CiDetailPresentation(typeof(ShellViewModel), fragmentContentId: Resource.Id.flyout_content, popBackStack: MvxPopBackStack.Immediate, AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments." + nameof(WebBrowserCachedFragment))]
public class WebBrowserCachedFragment : WebBrowserCachedFragmentBase<WebBrowserCachedViewModel>
{
    protected override int FragmentId => Resource.Layout.fragmnet_web_browser;

    protected override int WebViewContainerId => Resource.Id.web_view_container;
    
    protected override bool ShouldWebViewInterceptTouches => false;

    protected override bool IsBottomBarVisible => false;
}
