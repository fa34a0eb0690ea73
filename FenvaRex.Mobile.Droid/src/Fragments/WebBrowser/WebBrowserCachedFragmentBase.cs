/*
 * Base for browser fragments whose WebView is supplied by an IWebViewProvider resolved from the
 * MvvmCross container. The view is keyed by the view model type, not created per fragment.
 */
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Droid.Controls.App;
using FenvaRex.Mobile.Droid.Fragments.WebBrowser.Base;
using FenvaRex.Mobile.Droid.Services.WebBrowser;
using JetBrains.Annotations;
using MvvmCross;

namespace FenvaRex.Mobile.Droid.Fragments.WebBrowser;

public abstract class WebBrowserCachedFragmentBase<TViewModel> : WebBrowserFragmentBase<TViewModel>
where TViewModel : class, IWebBrowserViewModel
{
    [UsedImplicitly]
    private readonly IWebViewProvider _webViewProvider;
    
    protected WebBrowserCachedFragmentBase()
    {
        _webViewProvider = Mvx.IoCProvider.Resolve<IWebViewProvider>();
    }

    /// <summary>
    /// Gets the WebView registered for TViewModel, initializes it and only then injects it into the
    /// fragment.
    /// </summary>
    public override void EnsureWebViewIsSet()
    {
        TouchInterceptingWebView webView = _webViewProvider.GetWebViewFor(typeof(TViewModel));
        
        InitializeWebView(webView);
        InjectWebView(webView);
    }
}
