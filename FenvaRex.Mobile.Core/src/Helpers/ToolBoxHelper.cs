using FenvaRex.Mobile.Core.Resources.Themes;

namespace FenvaRex.Mobile.Core.Helpers
{
    /// <summary>
    /// Theme colour keys of the toolbox's price states.
    /// </summary>
    public static class ToolBoxHelper
    {
        /// <summary>
        /// A sell position's price with a stop: the sell side's active text colour.
        /// </summary>
        public const string SellWithStopPositionPriceStateColorResourceKey = ThemeColors.SellLabelsActiveTextColor;
    }
}
