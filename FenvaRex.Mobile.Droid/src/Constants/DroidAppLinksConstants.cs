/*
 * Host of the verified app links, the same one SplashScreenActivity's intent filter declares.
 */
namespace FenvaRex.Mobile.Droid.Constants
{
    public static class DroidAppLinksConstants
    {
        public const string SelectedBrandDataHost = "forex.onelink.me";
    }
}
