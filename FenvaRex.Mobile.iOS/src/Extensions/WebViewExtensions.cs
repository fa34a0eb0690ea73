/*
 * Adds LoadHtmlText, an extension on CiWebView that takes the HTML content as a string.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain;
using FenvaRex.Mobile.iOS.Controls;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class WebViewExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadHtmlText(this CiWebView webView, string text)
        {
        }
    }
}
