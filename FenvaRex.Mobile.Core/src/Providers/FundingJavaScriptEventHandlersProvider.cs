/*
 * Exposes a table that maps JavaScript event names to handlers. Its single entry,
 * "fundingNavigate", builds the add-funds URL, opens it in the secure browser with the event's
 * string as the return URL, and then records a fund-account analytics event.
 */
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using SOLRIRO.Shared.Abstractions.Providers;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Providers
{
    public class FundingJavaScriptEventHandlersProvider : IFundingJavaScriptEventHandlersProvider
    {
        readonly IAnalyticsService _analyticsService;
        readonly ISecureBrowserService _secureBrowserService;
        readonly ICreateAddFundsUrlAction _createAddFundsUrlAction;

        public FundingJavaScriptEventHandlersProvider(IAnalyticsService analyticsService,
            ISecureBrowserService secureBrowserService, ICreateAddFundsUrlAction createAddFundsUrlAction)
        {
            _analyticsService = analyticsService;
            _secureBrowserService = secureBrowserService;
            _createAddFundsUrlAction = createAddFundsUrlAction;
        }

        /// <summary>
        /// Each read builds a new dictionary, so changes a caller makes to one instance are not
        /// seen by later reads.
        /// </summary>
        public IDictionary<string, System.Action<string>> JsEventHandlers =>
            new Dictionary<string, System.Action<string>>
            {
                {"fundingNavigate", OpenInSecureBrowser},
            };

        /// <summary>
        /// The string argument is the event payload and is passed on as the return URL. Because the
        /// method is async void, the caller cannot await it.
        /// </summary>
        async void OpenInSecureBrowser(string returnUrl)
        {
            var fundingUrl = await _createAddFundsUrlAction.Create();
            _secureBrowserService.OpenLink(fundingUrl, returnUrl);
            // The analytics event is tracked only after the link was opened. If URL creation
            // throws, neither the browser nor the event runs.
            await _analyticsService.TrackEventAsync(new FundAccountEvent());
        }
    }
}
