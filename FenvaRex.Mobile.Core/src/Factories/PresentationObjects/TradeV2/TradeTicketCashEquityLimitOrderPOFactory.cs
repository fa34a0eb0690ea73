/*
 * Builds a cash-equity limit-order ticket for a market. Each Create bundles the place, update,
 * cancel and simulation actions, the summary factory and a newly requested validator into one
 * services object. It pairs that bundle with an empty cost summary and a set of expiration
 * options, then initializes the ticket with the market's decimal places. Initialize runs before
 * the ticket is returned, so callers never receive an uninitialized ticket.
 */
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using SOLRIRO.FenvaRex.Common;

using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public class TradeTicketCashEquityLimitOrderPOFactory : ITradeTicketCashEquityLimitOrderPOFactory
    {
        private readonly ILocalizationProvider _localizationProvider;
        /// <summary>
        /// Supplies the stop-limit validator that goes into each ticket's services bundle.
        /// </summary>
        private readonly IValidatorFactory<IStopLimitCashEquityProperties> _stopLimitCashEquityValidatorFactory;
        private readonly IOrderExpirationTypeOptionFactory _orderExpirationTypeOptionFactory;
        private readonly IPlaceStopLimitOrderV2Action _placeStopLimitOrderV2Action;
        private readonly IUpdateStopLimitOrderV2Action _updateStopLimitOrderV2Action;
        private readonly ICancelStopLimitOrderV2Action _cancelStopLimitOrderV2Action;
        private readonly IRequestV2SimulationStopLimitOrderAction _requestV2SimulationStopLimitOrderAction;
        private readonly ICashEquityOrderSummaryV2POFactory _orderSummaryPOFactory;
        /// <summary>
        /// Used twice per Create: once inside the services bundle and once for the empty summary
        /// model the ticket starts with.
        /// </summary>
        private readonly ICashEquityOrderSummaryV2Factory _orderSummaryFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketCashEquityLimitOrderPOFactory(
            ILocalizationProvider localizationProvider,
            IValidatorFactory<IStopLimitCashEquityProperties> stopLimitCashEquityValidatorFactory,
            IOrderExpirationTypeOptionFactory orderExpirationTypeOptionFactory,
            IPlaceStopLimitOrderV2Action placeStopLimitOrderV2Action,
            IUpdateStopLimitOrderV2Action updateStopLimitOrderV2Action,
            ICancelStopLimitOrderV2Action cancelStopLimitOrderV2Action,
            IRequestV2SimulationStopLimitOrderAction requestV2SimulationStopLimitOrderAction,
            ICashEquityOrderSummaryV2POFactory orderSummaryPOFactory,
            ICashEquityOrderSummaryV2Factory orderSummaryFactory)
        {
            _localizationProvider = localizationProvider;
            _stopLimitCashEquityValidatorFactory = stopLimitCashEquityValidatorFactory;
            _orderExpirationTypeOptionFactory = orderExpirationTypeOptionFactory;
            _placeStopLimitOrderV2Action = placeStopLimitOrderV2Action;
            _updateStopLimitOrderV2Action = updateStopLimitOrderV2Action;
            _cancelStopLimitOrderV2Action = cancelStopLimitOrderV2Action;
            _requestV2SimulationStopLimitOrderAction = requestV2SimulationStopLimitOrderAction;
            _orderSummaryPOFactory = orderSummaryPOFactory;
            _orderSummaryFactory = orderSummaryFactory;
        }

        /// <summary>
        /// A good-till-cancelled limit order for the market, at the market's price and size precision, with its cost summary (empty until simulated).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITradeTicketCashEquityLimitOrderPO Create(IMarket market)
        {
            // The validator factory is called with a null argument on every Create, so a validator
            // is requested anew for each ticket. The services bundle itself is built fresh each
            // time and is never shared between tickets.
            var services = new TradeTicketCashEquityStopLimitOrderPOBase.StopLimitOrderServices(_placeStopLimitOrderV2Action, _updateStopLimitOrderV2Action,
                _cancelStopLimitOrderV2Action, _requestV2SimulationStopLimitOrderAction, _orderSummaryFactory, _stopLimitCashEquityValidatorFactory.Create(null));
            // The summary wraps an all-empty model and passes false, where
            // CashEquityOrderSummaryV2POFactory passes true. The expiration options default to
            // good-till-cancelled and also receive the market's DMA flag.
            var orderPO = new TradeTicketCashEquityLimitOrderPO(_localizationProvider["Limit"], false, new CashEquityOrderSummaryV2PO(_orderSummaryFactory.Create(), false), services,
                _orderExpirationTypeOptionFactory.CreateWithCancelledAndTimeOptions(OrderApplicability.GoodTillCancelled, "GoodTillCanceledOrTime", null, true, market.IsDMA));
            // A market with no price decimal places set is treated as 0. For example, null and 2
            // give Initialize(0, 2), while 3 and 0 give Initialize(3, 0).
            orderPO.Initialize(market.PriceDecimalPlaces ?? 0, market.QuantityDecimalPlaces);
            return orderPO;
        }
    }
}
