/*
 * Extension shortcuts that let int and double dp values convert themselves through
 * UnitsConverter.DpToPixels.
 */
using FenvaRex.Mobile.Droid.Helpers;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class UnitsExtensions
    {
        public static int DpToPixels(this double dp)
        {
            return UnitsConverter.DpToPixels(dp);
        }

        public static int DpToPixels(this int dp)
        {
            return UnitsConverter.DpToPixels(dp);
        }
    }
}
