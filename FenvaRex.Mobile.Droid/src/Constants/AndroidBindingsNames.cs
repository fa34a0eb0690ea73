/*
 * Binding target names for text color and drawable name.
 */
namespace FenvaRex.Mobile.Droid.Constants
{
    public static class AndroidBindingsNames
    {
        public const string TextColor = "TextColor";
        public const string DrawableName = "DrawableName";
    }
}
