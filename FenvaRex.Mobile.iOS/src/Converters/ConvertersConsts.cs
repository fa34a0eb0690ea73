/*
 * Holds converter names as strings equal to their identifiers.
 */
namespace FenvaRex.Mobile.iOS.Converters
{
    public static class ConvertersConsts
    {
        public const string Visibility = "Visibility";
        public const string InvertedVisibility = "InvertedVisibility";
    }
}
