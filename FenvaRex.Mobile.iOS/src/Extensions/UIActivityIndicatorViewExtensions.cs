/*
 * Colors a UIActivityIndicatorView by resolving a color key through
 * AppInfo.FenvaRexSettingsProvider.GetUIColor and assigning the result to its Color.
 */
using FenvaRex.Domain;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class UIActivityIndicatorViewExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetColor(this UIActivityIndicatorView view, string colorKey)
        {
            view.Color = AppInfo.FenvaRexSettingsProvider.GetUIColor(colorKey);
        }
    }
}
