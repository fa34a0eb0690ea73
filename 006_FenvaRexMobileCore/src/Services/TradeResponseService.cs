using Anotar.NLog;
using FenvaRex.Mobile.Core.ContentProviders.Interfaces;
using FenvaRex.Mobile.Core.Enums.Converter;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Localization.MessageLocalization;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Specific.Trade.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous;
using FenvaRex.Mobile.Shared.Abstractions.Enums;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Specific.Trade;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Turns trade responses into localized messages, analytics events and updates to the preferred
    /// market quantity.
    /// </summary>
    public class TradeResponseService : ITradeResponseService
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Receives the quantity of a completed trade so the next ticket on that market can start
        /// from it.
        /// </summary>
        private readonly IPreferredMarketQuantityService _preferredMarketQuantityService;
        
        public TradeResponseService(
            ILocalizationProvider localizationProvider,
            IAnalyticsService analyticsService,
            IPreferredMarketQuantityService preferredMarketQuantityService)
        {
            _localizationProvider = localizationProvider;
            _analyticsService = analyticsService;
            _preferredMarketQuantityService = preferredMarketQuantityService;
        }
    }
}
