/*
 * Holds display labels for font and layout metrics as strings; unlike the constant names, several
 * contain spaces, and Leading carries a parenthetical note.
 */
namespace FenvaRex.Mobile.iOS.DebuggingHelpers
{
    public static class LabelMetricsKeys
    {
        public const string ViewBounds = "View Bounds";
        public const string LineHeight = "Line Height";
        public const string Ascender = "Ascender";
        public const string CapHeight = "Cap Height";
        public const string XHeight = "xHeight";
        public const string Baseline = "Baseline";
        public const string Descender = "Descender";
        public const string Leading = "Leading (Line gap)";
    }
}
