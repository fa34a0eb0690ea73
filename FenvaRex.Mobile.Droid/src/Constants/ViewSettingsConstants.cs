/*
 * Shared view values: a single-line limit, zero elevation, and corner indexes in clockwise order
 * starting at the top left.
 */
namespace FenvaRex.Mobile.Droid.Constants
{
    public static class ViewSettingsConstants
    {
        public const int OneLineAllowed = 1;
        public const int NoElevation = 0;

        public const int TopLeftCornerIndex = 0;
        public const int TopRightCornerIndex = 1;
        public const int BottomRightCornerIndex = 2;
        public const int BottomLeftCornerIndex = 3;
    }
}
