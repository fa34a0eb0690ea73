/*
 * Collects binding target names as string constants, each equal to its identifier, so bindings
 * such as those in NewsView can use them in place of string literals.
 */
namespace FenvaRex.Mobile.iOS.Constants
{
    public static class IosBindingsNames
    {
        public const string Title = "Title";
        public const string Placeholder = "Placeholder";
        public const string ItemsSource = "ItemsSource";
        public const string LocalizationProvider = "LocalizationProvider";
        public const string TextColor = "TextColor";
        public const string EditingDidEndOnExit = "EditingDidEndOnExit";
        public const string Visibility = "Visibility";
    }
}
