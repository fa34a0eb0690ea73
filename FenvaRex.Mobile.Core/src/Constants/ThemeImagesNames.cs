namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Names of the themed image resources the platforms resolve (drawable names on Android,
    /// asset names on iOS).
    /// </summary>
    public static class ThemeImagesNames
    {
        public const string DrawableIconSrcMarketTagFastMoving = "icon_src_market_tag_fast_moving";
        public const string DrawableIconSrcMarketTagNewGap = "icon_src_market_tag_new_gap";
        public const string DrawableIconSrcMarketTagTopTrending = "icon_src_market_tag_top_trending";
        public const string DrawableIconSrcMarketTagWideSpread = "icon_src_market_tag_wide_spread";
        public const string DrawableIconSrcMarketTagNew = "icon_src_market_tag_new";
        public const string DrawableIconSrcMarketTagJustLaunched = "icon_src_market_tag_just_launched";
        public const string DrawableIconSrcMarketTagComingSoon = "icon_src_market_tag_coming_soon";
        public const string DrawableIconSrcMarketTagBigMovers = "icon_src_market_tag_big_movers";
    }
}
