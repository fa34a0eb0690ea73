/*
 * Maps market tag ids to theme icon image names, keyed by the enum cast to int so callers can look
 * up raw numeric ids.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Constants
{
    public static class MarketTagConstants
    {
        /// <summary>
        /// Two enum members with the same numeric value would make Add throw during type
        /// initialization; an id with no entry makes the indexer throw, so TryGetValue suits
        /// unknown tags.
        /// </summary>
        public static readonly Dictionary<int, string> MarketTagIdToIconMap = new Dictionary<int, string>
        {
            { (int)MarketTagId.FastMoving, ThemeImagesNames.DrawableIconSrcMarketTagFastMoving },
            { (int)MarketTagId.NewGap, ThemeImagesNames.DrawableIconSrcMarketTagNewGap },
            { (int)MarketTagId.TopTrending, ThemeImagesNames.DrawableIconSrcMarketTagTopTrending },
            { (int)MarketTagId.WideSpread, ThemeImagesNames.DrawableIconSrcMarketTagWideSpread },
            { (int)MarketTagId.New, ThemeImagesNames.DrawableIconSrcMarketTagNew },
            { (int)MarketTagId.JustLaunched, ThemeImagesNames.DrawableIconSrcMarketTagJustLaunched },
            { (int)MarketTagId.ComingSoon, ThemeImagesNames.DrawableIconSrcMarketTagComingSoon },
            { (int)MarketTagId.BigMovers, ThemeImagesNames.DrawableIconSrcMarketTagBigMovers }
        };
    }
}
