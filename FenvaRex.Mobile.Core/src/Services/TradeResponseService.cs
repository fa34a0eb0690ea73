/*
 * Holds the localization, analytics and preferred market quantity services that
 * TradeResponseService works with. Each is injected once through the constructor and kept in a
 * read-only field, and the constructor does no other work.
 */
using Anotar.NLog;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    public partial class TradeResponseService : ITradeResponseService
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IAnalyticsService _analyticsService;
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
