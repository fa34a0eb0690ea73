/*
 * Picks a price text colour for a market status by looking up a string key in the theme repository
 * held by the base class; the parameter argument plays no part in the choice.
 */
using System.Drawing;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.StateManagers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers
{
    /// <summary>
    /// Closed markets dim the price. Every other status,
    /// including future ones, uses high emphasis.
    /// </summary>
    public class MarketStatusSummaryToPriceColorStateManager : ColorStateManagerBase<MarketStatusSummary>
    {
        public MarketStatusSummaryToPriceColorStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(MarketStatusSummary state, object parameter)
        {
            switch (state)
            {
                case MarketStatusSummary.Closed:
                    return ThemeRepository["lowEmphasisTextColor"];

                // Because default catches every value not matched above, an undefined number cast
                // to MarketStatusSummary also gets high emphasis.
                default:
                    return ThemeRepository["highEmphasisTextColor"];
            }
        }
    }
}
