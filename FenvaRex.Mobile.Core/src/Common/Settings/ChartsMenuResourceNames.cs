/*
 * Holds text keys for the chart settings rows; each value equals its constant's name through
 * nameof, so a rename changes the key looked up.
 */
namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// Text keys of the chart settings rows.
    /// </summary>
    public static class ChartsMenuResourceNames
    {
        public const string TEXT_AUTO_ORIENTATION = nameof(TEXT_AUTO_ORIENTATION);
        public const string TEXT_AUTO_ORIENTATION_DESCRIPTION = nameof(TEXT_AUTO_ORIENTATION_DESCRIPTION);
        public const string TEXT_CHART_OVERLAYS_SUMMARY = nameof(TEXT_CHART_OVERLAYS_SUMMARY);
        public const string TEXT_RESET_TO_DEFAULT = nameof(TEXT_RESET_TO_DEFAULT);
    }
}
