/*
 * Styles UILabels. SetTextColor turns a color key into TextColor through the settings provider.
 * SetTextStyleAndAlignment takes a font name, a size, an alignment and a line limit that defaults
 * to one.
 */
using FenvaRex.Domain;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class UILabelExtension
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTextColor(this UILabel view, string colorKey)
        {
            view.TextColor = AppInfo.FenvaRexSettingsProvider.GetUIColor(colorKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTextStyleAndAlignment(this UILabel label, string font, int fontSize, UITextAlignment alignment, int maxLines = 1)
        {
        }
    }
}
