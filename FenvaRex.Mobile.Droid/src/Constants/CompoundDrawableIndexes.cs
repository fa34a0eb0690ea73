/*
 * Positions of the left, top, right and bottom entries in a TextView's compound drawable array.
 */
namespace FenvaRex.Mobile.Droid.Constants
{
    public static class CompoundDrawableIndexes
    {
        public const int Left = 0;
        public const int Top = 1;
        public const int Right = 2;
        public const int Bottom = 3;
    }
}
