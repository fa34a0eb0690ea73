/*
 * Builds a request-for-quote ticket for a cash-equity market. Unlike the limit and stop tickets,
 * it gets its summary through CashEquityOrderSummaryV2POFactory. Instead of an actions bundle, it
 * receives the confirmation-parameters factory, the navigation service and the working-hours
 * factory. Initialize here takes only the quantity decimal places.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Utilities.Extensions;
using SOLRIRO.FenvaRex.Common;

using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public class TradeTicketCashEquityRfqOrderPOFactory : ITradeTicketCashEquityRFQOrderPOFactory
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ICashEquityOrderSummaryV2POFactory _orderSummaryPOFactory;
        /// <summary>
        /// Passed to each ticket as a factory rather than as finished parameters.
        /// </summary>
        private readonly ITradeOrderConfirmationV2ParamsFactory _tradeOrderConfirmationParamsFactory;
        private readonly IExtendedMvxNavigationService _navigationService;
        private readonly IMarketWorkingHoursPOFactory _marketWorkingHoursPOFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketCashEquityRfqOrderPOFactory(
            ILocalizationProvider localizationProvider,
            ICashEquityOrderSummaryV2POFactory orderSummaryPOFactory,
            ITradeOrderConfirmationV2ParamsFactory tradeOrderConfirmationV2ParamsFactory,
            IExtendedMvxNavigationService navigationService,
            IMarketWorkingHoursPOFactory marketWorkingHoursPOFactory)
        {
            _localizationProvider = localizationProvider;
            _orderSummaryPOFactory = orderSummaryPOFactory;
            _tradeOrderConfirmationParamsFactory = tradeOrderConfirmationV2ParamsFactory;
            _navigationService = navigationService;
            _marketWorkingHoursPOFactory = marketWorkingHoursPOFactory;
        }

        /// <summary>
        /// A quote order for the market, its sizes stepped at the market's size precision.
        /// </summary>
        public ITradeTicketCashEquityRfqOrderPO Create(IMarket market)
        {
            // The summary is obtained per call, so each ticket gets its own presentation object;
            // the localized "Rfq" text is the first argument.
            var orderPO = new TradeTicketCashEquityRfqOrderPO(_localizationProvider["Rfq"], false, _orderSummaryPOFactory.Create(), _tradeOrderConfirmationParamsFactory,
                _navigationService, _marketWorkingHoursPOFactory);
            // Price precision plays no part here. A market with 4 quantity places gives
            // Initialize(4), and the ticket is initialized before the caller gets it.
            orderPO.Initialize(market.QuantityDecimalPlaces);
            return orderPO;
        }
    }
}
