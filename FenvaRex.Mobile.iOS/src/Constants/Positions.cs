/*
 * Holds three integer positions, rising from Snackbar through FullScreenAction to Dialog.
 */
namespace FenvaRex.Mobile.iOS.Constants
{
    public static class Positions
    {
        public const int Snackbar = 9000;
        public const int FullScreenAction = 10000;
        public const int Dialog = 11000;
    }
}
