/*
 * Converts a System.Drawing.Color to an Android Color through the MvvmCross color plugin's
 * ToNativeColor.
 */
using Android.Graphics;
using MvvmCross.Plugin.Color.Platforms.Android;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class NetColorExtensions
    {
        public static Color ToAndroidColor(this System.Drawing.Color color)
        {
            return color.ToNativeColor();
        }
    }
}
