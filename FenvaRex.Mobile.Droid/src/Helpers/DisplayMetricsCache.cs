/*
 * Settable, process-wide store for display density values and metrics. Until they are assigned,
 * they read as zero, the enum's zero value, or null.
 */
using Android.Util;

namespace FenvaRex.Mobile.Droid.Helpers
{
    public static class DisplayMetricsCache
    {
        public static float DeviceDensity { get; set; }
        public static float ScaleDensity { get; set; }
        public static DisplayMetricsDensity DeviceDensityDpi { get; set; }
        public static DisplayMetrics DeviceDisplayMetrics { get; set; }
    }
}
