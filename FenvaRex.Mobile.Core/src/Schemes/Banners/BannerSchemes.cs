/*
 * Four shared banner presets, each built once for the life of the process. The properties are
 * get-only, but the scheme objects they return are mutable. Changing a field on a preset therefore
 * changes it for every caller that uses that preset.
 */
namespace FenvaRex.Mobile.Core.Schemes.Banners
{
    public static class BannerSchemes
    {
        public static BannerScheme Alert { get; } = new BannerScheme
        {
            BannerColorScheme = new BannerColorScheme
            {
                BackgroundColorKey = "warningBackgroundColor",
                ForegroundColorKey = "warningForegroundColor"
            }
        };

        /// <summary>
        /// Uses the same warning colours as Alert, but reduces the icon and message vertical
        /// margins from 8 and 12 to 4.
        /// </summary>
        public static BannerScheme MiniTradeAlert { get; } = new BannerScheme
        {
            BannerColorScheme = new BannerColorScheme
            {
                BackgroundColorKey = "warningBackgroundColor",
                ForegroundColorKey = "warningForegroundColor"
            },
            IconVerticalMinimumMargin = 4,
            MessageVerticalMargin = 4
        };

        /// <summary>
        /// Keeps every layout default and swaps in the error colour keys.
        /// </summary>
        public static BannerScheme Error { get; } = new BannerScheme
        {
            BannerColorScheme = new BannerColorScheme
            {
                BackgroundColorKey = "errorBackgroundColor",
                ForegroundColorKey = "errorForegroundColor"
            }
        };

        /// <summary>
        /// Error colours with the same reduced margins of 4 as MiniTradeAlert.
        /// </summary>
        public static BannerScheme MiniTradeError { get; } = new BannerScheme
        {
            BannerColorScheme = new BannerColorScheme
            {
                BackgroundColorKey = "errorBackgroundColor",
                ForegroundColorKey = "errorForegroundColor"
            },
            IconVerticalMinimumMargin = 4,
            MessageVerticalMargin = 4
        };
    }
}
