/*
 * Holds a single integer constant naming the minimum supported height.
 */
namespace FenvaRex.Mobile.iOS.Constants
{
    public static class SupportConstants
    {
        public const int MinimumSupportedHeight = 667;
    }
}
