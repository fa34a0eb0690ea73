/*
 * Collects what a cash-equity market-order ticket is built from. That covers localized text,
 * currencies, the place-trade and market-order simulation actions, an estimated-quantity action,
 * the two order-summary factories, a working-hours presentation factory and the user repository.
 * The constructor stores each dependency as given, without checks, and the fields declared here
 * are readonly, so they keep those values afterwards.
 */
using FenvaRex.Domain.Exceptions;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.Utilities.Extensions;

using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityMarketOrderPOFactory : ITradeTicketCashEquityMarketOrderPOFactory
    {
        private readonly ILocalizationProvider _localizationProvider;
        /// <summary>
        /// Currency lookups, such as the market currency or the account currency, come from this
        /// repository.
        /// </summary>
        private readonly ICurrencyRepository _currencyRepository;
        private readonly IPlaceTradeV2Action _placeTradeV2Action;
        private readonly IRequestV2SimulationOnMarketOrderAction _requestV2SimulationOnMarketOrderAction;
        private readonly IGetEstimatedQuantityAction _getEstimatedQuantityAction;
        /// <summary>
        /// This factory wraps a summary for display, whereas the factory below creates the summary
        /// model itself, either empty or from given figures.
        /// </summary>
        private readonly ICashEquityOrderSummaryV2POFactory _orderSummaryPOFactory;
        private readonly ICashEquityOrderSummaryV2Factory _orderSummaryFactory;
        private readonly IMarketWorkingHoursPOFactory _marketWorkingHoursPOFactory;

        /// <summary>
        /// Takes nine injected services and only assigns them, so building this factory does no
        /// other work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketCashEquityMarketOrderPOFactory(
            ILocalizationProvider localizationProvider,
            ICurrencyRepository currencyRepository,
            IPlaceTradeV2Action placeTradeV2Action,
            IRequestV2SimulationOnMarketOrderAction requestV2SimulationOnMarketOrderAction,
            IGetEstimatedQuantityAction getEstimatedQuantityAction,
            ICashEquityOrderSummaryV2POFactory orderSummaryPOFactory,
            ICashEquityOrderSummaryV2Factory orderSummaryFactory,
            IMarketWorkingHoursPOFactory marketWorkingHoursPOFactory,
            IUserRepository userRepository)
        {
            _localizationProvider = localizationProvider;
            _currencyRepository = currencyRepository;
            _placeTradeV2Action = placeTradeV2Action;
            _requestV2SimulationOnMarketOrderAction = requestV2SimulationOnMarketOrderAction;
            _getEstimatedQuantityAction = getEstimatedQuantityAction;
            _orderSummaryPOFactory = orderSummaryPOFactory;
            _orderSummaryFactory = orderSummaryFactory;
            _marketWorkingHoursPOFactory = marketWorkingHoursPOFactory;
            _userRepository = userRepository;
        }
    }
}
