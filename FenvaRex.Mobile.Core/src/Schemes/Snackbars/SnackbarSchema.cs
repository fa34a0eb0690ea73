/*
 * Describes a snackbar's layout, typography and colors as plain settable properties, and
 * SnackbarSchemes offers three ready-made schemes built from them. SnackbarColorScheme holds the
 * three color keys, and SnackbarScheme embeds one with snackbar-specific keys by default, so a
 * preset only lists what differs from the defaults. Each preset is created once and returned as
 * the same instance on every access. Because the setters stay public, changing a preset's property
 * changes it for every caller.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Common;

namespace FenvaRex.Mobile.Core.Schemes.Snackbars
{
    /// <summary>
    /// Each key defaults to clearColor. SnackbarScheme replaces all three with its own keys in its
    /// initializer.
    /// </summary>
    public class SnackbarColorScheme
    {
        public string ForegroundColorKey { get; set; } = "clearColor";

        public string BackgroundColorKey { get; set; } = "clearColor";

        public string ShadowColorKey { get; set; } = "clearColor";
    }

    public class SnackbarScheme
    {
        /// <summary>
        /// Backs the default of 10 for LongButtonLetterThreshold; nothing else here reads it.
        /// </summary>
        private const int DefaultLongButtonLetterThreshold = 10;
        
        public int TextMarginToButton { get; set; }
        
        public int LongButtonMarginToText { get; set; }
        
        public int LongButtonMarginToBottom { get; set; }
        
        public int ButtonMarginToTop { get; set; }
        
        public ButtonStyle ButtonStyle { get; set; } = ButtonStyle.Snackbar;

        public FenvaRex.Mobile.Core.Schemes.Common.Shadow Shadow { get; set; } = FenvaRex.Mobile.Core.Schemes.Common.Shadow.Small;

        public string Font { get; set; } = "Dormetix-Regular";

        public int FontGranularity { get; set; } = 1;

        public int MinFontSize { get; set; } = 2;

        public int FontSize { get; set; } = 14;

        public int IconWidth { get; set; } = 24;

        public int IconHeight { get; set; } = 24;

        /// <summary>
        /// Defaults to int.MinValue. Each preset in SnackbarSchemes sets it, to 2 or 3.
        /// </summary>
        public int MaxNumberOfLines { get; set; } = int.MinValue;

        public int TextMarginToStart { get; set; } = 16;

        public int TextMarginToEnd { get; set; } = 16;

        public int TextMarginToIcon { get; set; } = 8;

        public int TextVerticalMargin { get; set; } = 16;

        public int IconMarginToStart { get; set; } = 12;

        public int LongButtonLetterThreshold { get; set; } = DefaultLongButtonLetterThreshold;

        /// <summary>
        /// Every new SnackbarScheme gets its own SnackbarColorScheme instance with these three
        /// keys, unless an object initializer replaces it.
        /// </summary>
        public SnackbarColorScheme SnackbarColorScheme { get; set; } = new SnackbarColorScheme
        {
            ForegroundColorKey = "snackbarForegroundColor",
            BackgroundColorKey = "snackbarBackgroundColor",
            ShadowColorKey = "shadowColor"
        };
    }

    public static class SnackbarSchemes
    {
        public static SnackbarScheme LongText { get; } = new SnackbarScheme
        {
            MaxNumberOfLines = 3
        };
        
        /// <summary>
        /// Differs from Normal only in MinFontSize, which rises from the default 2 to 12. FontSize
        /// 14 repeats the default.
        /// </summary>
        public static SnackbarScheme MessagesV2Text { get; } = new SnackbarScheme
        {
            MaxNumberOfLines = 2,
            MinFontSize = 12,
            FontSize = 14
        };

        public static SnackbarScheme Normal { get; } = new SnackbarScheme
        {
            MaxNumberOfLines = 2
        };
    }
}
