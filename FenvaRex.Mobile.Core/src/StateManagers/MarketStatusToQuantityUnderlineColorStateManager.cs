/*
 * Picks the quick-trade quantity underline colour for a market status, reading theme entries by
 * ThemeColors key constants through the base class's repository; the parameter argument is unused.
 */
using System.Drawing;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Resources.Themes;
using FenvaRex.Mobile.Core.StateManagers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers
{
    /// <summary>
    /// The quick-trade quantity's underline: the plain colour while the market can be traded, the
    /// non-tradeable one otherwise.
    /// </summary>
    public class MarketStatusToQuantityUnderlineColorStateManager : ColorStateManagerBase<MarketStatusSummary>
    {
        public MarketStatusToQuantityUnderlineColorStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(MarketStatusSummary state, object parameter)
        {
            switch (state)
            {
                // Normal, CloseOnly, LongOnly and ShortOnly fall through to one shared case; a
                // status dropped from this list would get the non-tradeable colour.
                case MarketStatusSummary.Normal:
                case MarketStatusSummary.CloseOnly:
                case MarketStatusSummary.LongOnly:
                case MarketStatusSummary.ShortOnly:
                    return ThemeRepository[ThemeColors.QuickTradeQuantityUnderlineColor];

                // Catches every other status, including undefined enum values.
                default:
                    return ThemeRepository[ThemeColors.QuickTradeQuantityUnderlineForNonTradeableMarketsColor];
            }
        }
    }
}
