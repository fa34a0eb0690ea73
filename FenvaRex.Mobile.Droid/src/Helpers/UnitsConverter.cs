/*
 * Scales dp by cached density over 160 and floors it: 10 dp at 480 dpi gives 30 pixels.
 */
using Android.App;
using Android.Content;

namespace FenvaRex.Mobile.Droid.Helpers;

public static class UnitsConverter
{
    public static int DpToPixels(double dp)
    {
        return (int)Math.Floor(dp * ((int)DisplayMetricsCache.DeviceDensityDpi / 160f));
    }
}
