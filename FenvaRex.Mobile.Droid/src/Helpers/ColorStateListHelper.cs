/*
 * Wraps the theme colour stored under colorKey in a ColorStateList that gives that colour for
 * every state.
 */
using Android.Content.Res;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Extensions;

namespace FenvaRex.Mobile.Droid.Helpers;

public static class ColorStateListHelper
{
    public static ColorStateList CreateWith(string colorKey)
    {
        return ColorStateList.ValueOf(ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor());
    }
}
