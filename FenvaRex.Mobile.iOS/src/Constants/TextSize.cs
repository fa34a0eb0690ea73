/*
 * Holds named integer text sizes in ascending order from 6 to 32; Little and DefaultInput share
 * the value 13, so changing one does not change the other.
 */
namespace FenvaRex.Mobile.iOS.Constants
{
    public static class TextSize
    {
        public const int Nano = 6;
        public const int Micro = 8;
        public const int Tiny = 10;
        public const int Little = 13;
        public const int DefaultInput = 13;
        public const int Small = 14;
        public const int Regular = 16;
        public const int Medium = 18;
        public const int Big = 24;
        public const int Large = 32;
    }
}
