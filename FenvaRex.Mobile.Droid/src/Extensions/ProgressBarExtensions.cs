/*
 * Tints a progress bar's indeterminate drawable with a theme color looked up by key, and leaves
 * the determinate progress drawable as it is.
 */
using Android.Content.Res;
using Android.Widget;
using FenvaRex.Mobile.Core.Services.Themes;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class ProgressBarExtensions
    {
        public static void SetTintColor(this ProgressBar view, string colorKey)
        {
            view.IndeterminateTintList = ColorStateList.ValueOf(ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor());
        }
    }
}
