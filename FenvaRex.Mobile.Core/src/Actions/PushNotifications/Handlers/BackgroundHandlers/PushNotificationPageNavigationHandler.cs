/*
 * Turns the page-navigation action carried by a push notification into navigation inside the app.
 * Handle switches on the action. Some cases navigate to a view model or run a guarded navigation
 * action. Others build a URL from a different source and pass it to OpenSecureBrowser, which opens
 * it only when it is non-empty. The return value tells the caller whether the action was
 * recognised, not whether a screen was actually shown. The notification's extra parameters are
 * read only in the market overview case.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.ClientFinancialOverview.Application.Actions.Params;
using FenvaRex.Mobile.Core.Actions.MarketDetails;
using FenvaRex.Mobile.Core.NavigationParams;
using SOLRIRO.Notifications.Enums;
using SOLRIRO.Notifications.PushNotifications.Handlers;
using FenvaRex.Mobile.Core.ViewModels.PriceAlerts;
using SOLRIRO.Shared.Abstractions.Builders;
using SOLRIRO.Shared.Abstractions.Services;
using SOLRIRO.Watchlists.Contracts.Actions;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers
{
    public class PushNotificationPageNavigationHandler : IPushNotificationPageNavigationHandler
    {
        /// <summary>
        /// Key of the notification parameter that holds the market id as an integer string, for
        /// example "mId" = "42".
        /// </summary>
        public const string MarketIdKey = "mId";
        
        private readonly ISecureBrowserService _secureBrowserService;
        private readonly IMvxNavigationService _navigationService;
        private readonly INavigateToWatchlistsAction _navigationToWatchlistsAction;
        private readonly ICreateAddFundsUrlAction _createAddFundsUrlAction;
        private readonly INavigateToMarketOverviewAction _marketOverviewAction;
        private readonly IChasingReturnsService _chasingReturnsService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IConfigService _configService;
        private readonly IKvpUrlBuilder _kvpUrlBuilder;

        public PushNotificationPageNavigationHandler(
            ISecureBrowserService secureBrowserService,
            IMvxNavigationService navigationService,
            INavigateToWatchlistsAction navigationToWatchlistsAction,
            ICreateAddFundsUrlAction createAddFundsUrlAction,
            INavigateToMarketOverviewAction marketOverviewAction,
            IChasingReturnsService chasingReturnsService,
            IDeviceInfoService deviceInfoService,
            IConfigService configService,
            IKvpUrlBuilder kvpUrlBuilder)
        {
            _secureBrowserService = secureBrowserService;
            _navigationService = navigationService;
            _navigationToWatchlistsAction = navigationToWatchlistsAction;
            _createAddFundsUrlAction = createAddFundsUrlAction;
            _marketOverviewAction = marketOverviewAction;
            _chasingReturnsService = chasingReturnsService;
            _deviceInfoService = deviceInfoService;
            _configService = configService;
            _kvpUrlBuilder = kvpUrlBuilder;
        }

        public async Task<bool> Handle(PageNavigationAction pageNavigationAction, IDictionary<string, string> parameters)
        {
            // Starts as true so every listed case reports handled; only the default branch clears
            // it.
            var isHandled = true;
            
            switch (pageNavigationAction)
            {
                case PageNavigationAction.OpenPriceAlertsList:
                    await _navigationService.Navigate<PriceAlertsViewModel>();
                    break;
                case PageNavigationAction.OpenWatchlistList:
                    await _navigationToWatchlistsAction.ExecuteGuarded();
                    break;
                case PageNavigationAction.OpenDepositScreen:
                    // The add-funds URL is built with default FundingUrlParams. If the action
                    // yields a null or empty string, OpenSecureBrowser does nothing.
                    var addFundsUrl = await _createAddFundsUrlAction.ExecuteGuarded(new FundingUrlParams());
                    
                    await OpenSecureBrowser(addFundsUrl);
                    break;
                case PageNavigationAction.OpenPersonalPerformanceScreen:
                    var personalPerformanceUrl = _kvpUrlBuilder.BuildWithUserInformation("Mobile_Update_Account");

                    await OpenSecureBrowser(personalPerformanceUrl);
                    break;
                case PageNavigationAction.OpenChasingReturnsScreen:
                    // The chasing returns URL combines the device time zone with a style read from
                    // configuration under Keys:ChasingReturnsStyle.
                    var timeZoneString = _deviceInfoService.DeviceTimeZone;
                    var style = _configService["Keys:ChasingReturnsStyle"]; 
                    
                    var chasingReturnsUrl = _chasingReturnsService.CreateUrl(timeZoneString, style);
                
                    await OpenSecureBrowser(chasingReturnsUrl);
                    break;
                case PageNavigationAction.OpenMarketOverviewScreen:
                    // parameters must be non-null here. If the key is missing, or int.TryParse
                    // rejects the value (such as "abc"), navigation is skipped but true is still
                    // returned. A value of "42" opens market 42 with MarketOverviewScreen.Analysis
                    // selected.
                    if (parameters.TryGetValue(MarketIdKey, out var marketIdParameter)
                        && int.TryParse(marketIdParameter, out var marketId))
                    {
                        await _marketOverviewAction.ExecuteGuarded(
                            new MarketOverviewPrepareParamsV2(new FenvaRex.Domain.Values.MarketId(marketId),
                                MarketOverviewScreen.Analysis));
                    }

                    break;
                case PageNavigationAction.OpenAnalysisScreen:
                    // Unlike the personal performance link, the analysis link is built without
                    // user information.
                    var analysisLink = _kvpUrlBuilder.BuildRegularLink("Mobile_AnalysisLink");
                    await OpenSecureBrowser(analysisLink);
                    break;
                default:
                    // Any unrecognised action returns false.
                    isHandled = false;
                    break;
            }

            return isHandled;
        }

        private async Task OpenSecureBrowser(string url)
        {
            // Null or empty URLs are dropped without notice. Otherwise the platform delay is
            // awaited before the browser is opened.
            if (!string.IsNullOrEmpty(url))
            {
                await OperatingSystemExtensions.SecureBrowserDelayIfRequired();
                
                _secureBrowserService.OpenUrl(url);
            }
        }
    }
 
}
