/*
 * Describes the indicative market status with a constant icon key and a localized title and
 * description. The resource strings are read on each access.
 */
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.MarketStatus
{
    public class IndicativeMarketStatusPO : POBase, IMarketStatusPO
    {
        public const string IndicativeMarketStatusIconKey = "IndicativeMarketStatus";

        public string IconKey => IndicativeMarketStatusIconKey;

        public string Title => AppResources.IndicativeMarketStatusTitle;

        public string Description => AppResources.IndicativeMarketStatusDescription;
    }
}
