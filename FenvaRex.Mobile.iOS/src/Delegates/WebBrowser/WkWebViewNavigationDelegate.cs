/*
 * Web view navigation delegate that turns navigation start, commit and finish into events, each
 * carrying true. It sends phone links to subscribers instead of loading them, and passes every
 * other navigation decision to ExternalWebUrlHandler.
 */
namespace FenvaRex.Mobile.iOS.Delegates.WebBrowser
{
    using System;

    using FenvaRex.Mobile.Core.Constants;
    using FenvaRex.Mobile.iOS.Helpers;

    using Foundation;

    using WebKit;

    public class WkWebViewNavigationDelegate : WKNavigationDelegate
    {
        private EventHandler<bool> _navigationFinished;
        private EventHandler<bool> _navigationCommitted;
        private EventHandler<bool> _navigationStarted;
        private EventHandler<string> _dialerRequested;

        public event EventHandler<bool> NavigationFinished
        {
            add => this._navigationFinished += value;
            remove => this._navigationFinished -= value;
        }

        public event EventHandler<bool> NavigationCommitted
        {
            add => this._navigationCommitted += value;
            remove => this._navigationCommitted -= value;
        }

        public event EventHandler<bool> NavigationStarted
        {
            add => this._navigationStarted += value;
            remove => this._navigationStarted -= value;
        }

        public event EventHandler<string> DialerRequested
        {
            add => this._dialerRequested += value;
            remove => this._dialerRequested -= value;
        }

        public override void DidCommitNavigation(WKWebView webView, WKNavigation navigation)
        {
            this._navigationCommitted?.Invoke(this, true);
        }

        public override void DidFinishNavigation(WKWebView webView, WKNavigation navigation)
        {
            this._navigationFinished?.Invoke(this, true);
        }

        public override void DidStartProvisionalNavigation(WKWebView webView, WKNavigation navigation)
        {
            this._navigationStarted?.Invoke(this, true);
        }

        /// <summary>
        /// Failed navigations raise none of the events.
        /// </summary>
        public override void DidFailNavigation(WKWebView webView, WKNavigation navigation, NSError error)
        {
        }

        public override void DecidePolicy(
            WKWebView webView,
            WKNavigationAction navigationAction,
            Action<WKNavigationActionPolicy> decisionHandler)
        {
            // The URL scheme is compared with the tel constant, so only phone links go
            // to the dialer.
            switch (navigationAction.Request?.Url?.Scheme)
            {
                // A request with no URL or scheme gives a null and falls through to the default
                // branch.
                case UrlProtocolSchemes.Tel:
                    // The decision handler is answered with Cancel before the event is raised, so
                    // the web view never loads the phone link.
                    decisionHandler(WKNavigationActionPolicy.Cancel);
                    // Subscribers get the full phone URL string.
                    this._dialerRequested?.Invoke(this, navigationAction.Request?.Url?.AbsoluteString);
                    break;
                default:
                    // The helper is handed the decision handler and so decides the policy for all
                    // other links.
                    ExternalWebUrlHandler.OpenWebUrlWithAction(navigationAction, decisionHandler);
                    break;
            }
        }
    }
}
