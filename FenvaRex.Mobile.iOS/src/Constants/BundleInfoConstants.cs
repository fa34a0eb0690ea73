/*
 * Holds two bundle information key names as string constants, each equal to its own identifier.
 */
namespace FenvaRex.Mobile.iOS.Constants
{
    public static class BundleInfoConstants
    {
        public const string CFBundleLocalizations = "CFBundleLocalizations";
        public const string SupportedCulturesWithoutFullLocalization = "SupportedCulturesWithoutFullLocalization";
    }
}
