/*
 * Tells whether a display is shorter than a given height in dp.
 */
using Android.Util;
using FenvaRex.Mobile.Droid.Helpers;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class DisplayMetricsExtensions
    {
        public const float SmallScreenHeightDp = 660;

        public static bool IsBelowScreenHeight(this DisplayMetrics displayMetrics, float heightDp)
        {
            var deviceDensity = DisplayMetricsCache.DeviceDensity;
            var heightDev = displayMetrics.HeightPixels;
            // Pixels divided by density gives dp: 1920 px at density 3 is 640 dp, which is below
            // the 660 dp small-screen limit.
            return heightDev / deviceDensity < heightDp;
        }
    }
}
