/*
 * Loads a view-model-built HTML page into the WebView and then submits a form in it by script.
 * Binding pushes the view model's PostUrl into the PostUrl property, whose setter triggers the
 * load. When the WebView client reports a finished navigation, the handler submits the form.
 */
using Android.Webkit;
using AndroidX.AppCompat.Widget;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.App;
using FenvaRex.Mobile.Droid.Controls.Base;
using FenvaRex.Mobile.Droid.Controls.Card;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using SOLRIRO.Notifications.SecureMessaging.ViewModels;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Fragments.WebBrowser;

[CiDetailPresentation(popBackStack: MvxPopBackStack.Immediate, FragmentContentId = Resource.Id.flyout_content, AddToBackStack = true)]
[Register("fenvarex.mobile.droid.fragments." + nameof(SecureMessagesWebBrowserFragment))]
public class SecureMessagesWebBrowserFragment : WebBrowserFragmentBase<SecureMessagesWebBrowserViewModel>
{
    /// <summary>
    /// Backing value for PostUrl. It is only checked for emptiness and is not sent to the WebView
    /// itself.
    /// </summary>
    private string _postUrl;
    
    protected override int FragmentId => Resource.Layout.fragmnet_web_browser;

    protected override int WebViewContainerId => Resource.Id.web_view_container;
    
    protected override bool ShouldWebViewInterceptTouches => false;

    protected override bool IsBottomBarVisible => false;

    public string PostUrl
    {
        get { return _postUrl; }
        // Each binding update reloads the page, including a repeated value. An empty value leaves
        // the current page untouched.
        set
        {
            _postUrl = value;
            LoadPostRequest();
        }
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<WebBrowserFragmentBase<SecureMessagesWebBrowserViewModel>, SecureMessagesWebBrowserViewModel> set)
    {
        base.Bind(set);

        // This binding is what starts a load, because each value it delivers runs LoadPostRequest
        // through the setter.
        set.Bind(this).For(v => v.PostUrl).To(vm => vm.PostUrl);
    }
    
    protected override void AttachEvents()
    {
        base.AttachEvents();

        // The submit handler is only hooked when the client is an EventNotifyingWebViewClient.
        // With any other client, the page loads but its form is never submitted.
        if (WebView.WebViewClient is EventNotifyingWebViewClient eventNotifyingWebViewClient)
        {
            eventNotifyingWebViewClient.NavigationFinished += EventNotifyingWebViewClientOnNavigationFinished;
        }
    }

    protected override void DetachEvents()
    {
        base.DetachEvents();

        // The handler is removed through the same type check, so attach and detach stay paired.
        if (WebView.WebViewClient is EventNotifyingWebViewClient eventNotifyingWebViewClient)
        {
            eventNotifyingWebViewClient.NavigationFinished -= EventNotifyingWebViewClientOnNavigationFinished;
        }
    }

    /// <summary>
    /// Runs after every finished navigation. It looks up the element with id smPostForm and calls
    /// submit on it, passing no result callback.
    /// </summary>
    private void EventNotifyingWebViewClientOnNavigationFinished(object sender, bool e)
    {
        const string script = "document.getElementById(\"smPostForm\").submit();";
        WebView.EvaluateJavascript(script, null);
    }
    
    private void LoadPostRequest()
    {
        // Returns early until both a URL and a WebView exist. A PostUrl set before the WebView is
        // created does not load anything.
        if (string.IsNullOrEmpty(PostUrl) || WebView is null)
            return;

        // The page content comes from ViewModel.Html, not from PostUrl. ViewModel is assumed
        // non-null by this point.
        var html = ViewModel!.Html;
        WebView.LoadHtmlText(html);
    }
}
