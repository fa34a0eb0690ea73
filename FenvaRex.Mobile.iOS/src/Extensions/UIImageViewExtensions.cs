/*
 * Tints a UIImageView by resolving a color key through AppInfo.FenvaRexSettingsProvider.GetUIColor
 * and assigning the result to its TintColor.
 */
using FenvaRex.Domain;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class UIImageViewExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTintColor(this UIImageView view, string colorKey)
        {
            view.TintColor = AppInfo.FenvaRexSettingsProvider.GetUIColor(colorKey);
        }
    }
}
