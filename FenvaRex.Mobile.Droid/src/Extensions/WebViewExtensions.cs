/*
 * Loads an HTML string into a WebView as UTF-8 text/html, with no base URL and no history URL.
 */
using System.Text;
using Android.Webkit;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class WebViewExtensions
    {
        public static void LoadHtmlText(this WebView webView, string html)
        {
            var utf8Encoding = Encoding.UTF8.WebName;
            webView.LoadDataWithBaseURL(null, html, "text/html", utf8Encoding, null);
        }
    }
}
