/*
 * Holds the https scheme name for app link data.
 */
namespace FenvaRex.Mobile.Core.Constants
{
    public static class AppLinksConstants
    {
        public const string HttpsDataScheme = "https";
    }
}
