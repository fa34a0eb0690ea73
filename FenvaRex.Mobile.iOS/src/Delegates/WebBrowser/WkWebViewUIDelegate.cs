/*
 * WebKit UI delegate that handles the web view's close request by doing nothing.
 */
namespace FenvaRex.Mobile.iOS.Delegates.WebBrowser
{
    using WebKit;

    public class WkWebViewUIDelegate : WKUIDelegate
    {
        public override void DidClose(WKWebView webView)
        {
        }
    }
}
