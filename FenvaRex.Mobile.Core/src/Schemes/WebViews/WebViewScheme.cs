/*
 * Gives a web view a text size and names for its text and background colors. WebViewSchemes holds
 * a single preset, ZeroHashFullDisclosure, with text size 16.
 */
using System;

namespace FenvaRex.Mobile.Core.Schemes.WebViews
{
    public class WebViewScheme
    {
        public int TextSize { get; set; }

        public String TextColor { get; set; }

        public string BackgroundColor { get; set; }
    }
    
    public static class WebViewSchemes
    {
        public static readonly WebViewScheme ZeroHashFullDisclosure = new WebViewScheme()
        {
            TextSize = 16,
            TextColor = "zeroHashFullDisclosureColor",
            BackgroundColor = "backgroundColor"
        };
    }
}
