/*
 * Builds a cash-equity stop-order ticket for a market. Each Create gathers the stop-limit place,
 * update, cancel and simulation actions, the summary factory and a newly requested validator into
 * one services object. It gives the ticket the localized "Stop" text, an empty cost summary and
 * good-till-cancelled expiration options, then initializes it with the market's decimal places.
 * Stop and limit tickets draw on the same stop-limit actions and validator factory type; only the
 * ticket class and its text differ.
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
using FenvaRex.Mobile.Core.Utilities.Extensions;

using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public class TradeTicketCashEquityStopOrderPOFactory : ITradeTicketCashEquityStopOrderPOFactory
    {
        private readonly ILocalizationProvider _localizationProvider;
        /// <summary>
        /// Validators over stop-limit properties, the same kind the limit ticket factory uses.
        /// </summary>
        private readonly IValidatorFactory<IStopLimitCashEquityProperties> _stopLimitCashEquityValidatorFactory;
        private readonly IOrderExpirationTypeOptionFactory _orderExpirationTypeOptionFactory;
        private readonly IPlaceStopLimitOrderV2Action _placeStopLimitOrderV2Action;
        private readonly IUpdateStopLimitOrderV2Action _updateStopLimitOrderV2Action;
        private readonly ICancelStopLimitOrderV2Action _cancelStopLimitOrderV2Action;
        private readonly IRequestV2SimulationStopLimitOrderAction _requestV2SimulationStopLimitOrderAction;
        private readonly ICashEquityOrderSummaryV2POFactory _orderSummaryPOFactory;
        /// <summary>
        /// Called twice per Create, once for the services bundle and once for the starting summary
        /// model.
        /// </summary>
        private readonly ICashEquityOrderSummaryV2Factory _orderSummaryFactory;

        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketCashEquityStopOrderPOFactory(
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
        /// A good-till-cancelled stop order for the market, at the market's price and size precision, with its cost summary (empty until simulated).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITradeTicketCashEquityStopOrderPO Create(IMarket market)
        {
            // A new services bundle is built per ticket, and the validator factory is called with
            // null each time.
            var services = new TradeTicketCashEquityStopLimitOrderPOBase.StopLimitOrderServices(_placeStopLimitOrderV2Action, _updateStopLimitOrderV2Action,
                _cancelStopLimitOrderV2Action, _requestV2SimulationStopLimitOrderAction, _orderSummaryFactory, _stopLimitCashEquityValidatorFactory.Create(null));
            // The summary starts from an all-empty model with false passed, rather than going
            // through CashEquityOrderSummaryV2POFactory, which passes true. The market's DMA flag
            // goes to the expiration options.
            var orderPO = new TradeTicketCashEquityStopOrderPO(_localizationProvider["Stop"], false, new CashEquityOrderSummaryV2PO(_orderSummaryFactory.Create(), false), services,
                _orderExpirationTypeOptionFactory.CreateWithCancelledAndTimeOptions(OrderApplicability.GoodTillCancelled, "GoodTillCanceledOrTime", null, true, market.IsDMA));
            // Price places default to 0 when null: PriceDecimalPlaces 2 and QuantityDecimalPlaces
            // 0 give Initialize(2, 0), and a null price precision gives Initialize(0, 0). The
            // ticket is initialized before it is returned.
            orderPO.Initialize(market.PriceDecimalPlaces ?? 0, market.QuantityDecimalPlaces);
            return orderPO;
        }
    }
}
