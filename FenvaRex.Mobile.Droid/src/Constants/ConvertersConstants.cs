/*
 * Converter names, each built with nameof so its value equals its own identifier.
 */
namespace FenvaRex.Mobile.Droid.Constants
{
    public static class ConvertersConstants
    {
        public const string Visibility = nameof(Visibility);
        public const string InvertedVisibility = nameof(InvertedVisibility);
        public const string TextColor = nameof(TextColor);
    }
}
