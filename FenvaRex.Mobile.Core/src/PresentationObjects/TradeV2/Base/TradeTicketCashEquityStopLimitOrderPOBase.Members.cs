/*
 * A stop or limit cash-equity order type that places, amends and cancels orders and requests cost
 * simulations through the actions of a StopLimitOrderServices bundle. Placement, amendment and
 * cancellation each store a fresh OrderTransactionId before calling their guarded action, so that
 * field names the latest such call. RequestV2Simulation stores a new SimulationTransactionId and
 * sends the request, and CalculateOrderSummary later writes the server's OrderSimulatedV2Change
 * into the shared order summary as costs.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FluentValidation;
using EndpointOrderV2Type = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base
{
    public abstract partial class TradeTicketCashEquityStopLimitOrderPOBase
    {
        protected TradeTicketCashEquityStopLimitOrderPOBase(string title, bool selected, ICashEquityOrderSummaryV2PO orderSummaryV2PO,
            StopLimitOrderServices services, IOrderExpirationTypeOption orderExpirationTypeOption)
            : base(title, selected, orderSummaryV2PO)
        {
            (_placeStopLimitOrderV2Action, _updateStopLimitOrderV2Action, _cancelStopLimitOrderV2Action, _requestV2SimulationStopLimitOrderAction) =
                (services.Place, services.Update, services.Cancel, services.RequestSimulation);
            (_orderSummaryFactory, _validator, _orderExpirationTypeOption) = (services.OrderSummaryFactory, services.Validator, orderExpirationTypeOption);
            // The expiry option may be null; then nothing is subscribed, placement falls back to
            // good-till-cancelled with no expiry date, and amendment keeps the order's own expiry.
            if (_orderExpirationTypeOption != null)
                _orderExpirationTypeOption.PropertyChanged += OrderExpirationTypeOptionOnPropertyChanged;
        }

        /// <summary>
        /// Limit with Buy is BuyLimit, and Limit with any other direction is SellLimit. Every other
        /// type counts as a stop, so Stop with Buy is BuyStop and Stop with Sell is SellStop.
        /// </summary>
        public override TransactionTypeWithDirectionV2 GetTransactionTypeWithDirection(Direction direction) =>
            (TransactionType, direction) switch
            {
                (TransactionTypeV2.Limit, Direction.Buy) => TransactionTypeWithDirectionV2.BuyLimit,
                (TransactionTypeV2.Limit, _) => TransactionTypeWithDirectionV2.SellLimit,
                (_, Direction.Buy) => TransactionTypeWithDirectionV2.BuyStop,
                _ => TransactionTypeWithDirectionV2.SellStop
            };

        /// <summary>
        /// A price and a quantity the market takes, on a market whose status trades this order type.
        /// </summary>
        public override bool CanPlaceOrder(IMarket market) =>
            Price > 0 && Quantity > 0 && market.SatisfiesMinimumQuantityForOrder(Quantity.Value) &&
            Array.IndexOf(TradeableMarketStatuses ?? Array.Empty<MarketStatusSummary>(), (market.MarketPrice?.MarketStatusSummary ?? MarketStatusSummary.Normal)) >= 0;

        /// <summary>
        /// A null status list shows no cost. Otherwise the cost shows only for a listed status, so
        /// a limit order, which lists Normal and Closed, shows it in both.
        /// </summary>
        public override bool ShouldShowTradeCost(MarketStatusSummary marketStatusSummary) =>
            Array.IndexOf(TradeableMarketStatuses ?? Array.Empty<MarketStatusSummary>(), marketStatusSummary) >= 0;

        /// <summary>
        /// Places the order at its price, size and expiry under a new transaction id.
        /// </summary>
        public override async Task<IPlaceOrderV2ExecutionResult> PlaceOrder(IMarket market, Direction direction)
        {
            OrderTransactionId = Guid.NewGuid();
            // A blank quantity or price goes out as 0, a value CanPlaceOrder refuses.
            var response = await _placeStopLimitOrderV2Action.ExecuteGuarded(new PlaceStopLimitOrderV2ActionParams(market, direction,
                Quantity ?? 0, EndpointOrderType, OrderTransactionId, Price ?? 0, OrderExpirationTypeOption?.ExpiryType ?? OrderApplicability.GoodTillCancelled,
                OrderExpirationTypeOption?.ExpiryDateTimeUtc) { OrderSummaryPO = OrderSummaryPO });
            // A null response counts as Failed, so HandleErrorResponse turns it into an
            // OrderPlacementFailed error with no reject reason.
            return new PlaceOrderV2ExecutionResult(response, response?.ExecutionResult ?? OrderV2ExecutionResult.Failed);
        }

        /// <summary>
        /// Amends the placed order to the order type's price, size and expiry.
        /// </summary>
        public Task<IPlaceOrderV2Response> UpdateOrder(IOrder order)
        {
            OrderTransactionId = Guid.NewGuid();
            // Without an expiry option the order keeps its own applicability and expiry date. The
            // direction and order id always come from the order, and a blank quantity or price
            // goes out as 0.
            return _updateStopLimitOrderV2Action.ExecuteGuarded(new UpdateStopLimitOrderV2ActionParams(order.OrderId, order.Market, Quantity ?? 0, Price ?? 0,
                OrderExpirationTypeOption?.ExpiryType ?? order.Applicability, OrderExpirationTypeOption?.ExpiryDateTimeUtc ?? order.ExpiryDateTimeUtc,
                OrderTransactionId, order.Direction));
        }

        public Task<IPlaceOrderV2Response> CancelOrder(IOrder order)
        {
            OrderTransactionId = Guid.NewGuid();
            // A cancellation sends only the order's id and market with the new transaction id;
            // quantity, price and expiry play no part.
            return _cancelStopLimitOrderV2Action.ExecuteGuarded(new CancelStopLimitOrderV2ActionParams(order.OrderId, order.Market, OrderTransactionId));
        }

        /// <summary>
        /// Asks the server what the order would cost; its answer comes back under the simulation's transaction id.
        /// </summary>
        public Task<IPlaceOrderResponse> RequestV2Simulation(IMarket market, Direction direction, bool forceRequest = false)
        {
            // Unless forced, the request is skipped with a null result once a simulation id exists
            // and no answer is awaited.
            if (!forceRequest && !_isWaitingForOrderSummaryUpdate && SimulationTransactionId != null)
                return Task.FromResult<IPlaceOrderResponse>(null);

            var transactionId = Guid.NewGuid();
            // The id is stored before the request goes out, so an answer arriving under it can be
            // matched to this request; an earlier request's id is overwritten.
            SimulationTransactionId = transactionId;
            // Unlike placement, quantity and price go out as they are, blanks included.
            return _requestV2SimulationStopLimitOrderAction.ExecuteGuarded(
                new RequestV2SimulationStopLimitOrderParams(market, direction, Quantity, transactionId, Price, TransactionType));
        }

        /// <summary>
        /// The simulation's answer becomes the order's costs.
        /// </summary>
        public Task CalculateOrderSummary(IMarket market, OrderSimulatedV2Change data)
        {
            // Clearing the awaited-answer flag means unforced RequestV2Simulation calls are
            // skipped from now on while a simulation id is set.
            _isWaitingForOrderSummaryUpdate = false;
            // The factory builds costs from the change's amounts, the market and the direction.
            // With no summary, nothing is built.
            OrderSummaryPO?.UpdateCosts(_orderSummaryFactory.Create(new CreateCashEquityOrderSummaryV2ActionParameter(data.FxConversion, data.Commission,
                data.Tax, data.OrderValue, data.TotalValue, market, data.OrderDirectionId)));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Every type other than Limit is sent as a Stop order.
        /// </summary>
        private EndpointOrderV2Type EndpointOrderType => TransactionType == TransactionTypeV2.Limit ? EndpointOrderV2Type.Limit : EndpointOrderV2Type.Stop;

        /// <summary>
        /// What a stop or limit order type places, amends, cancels and simulates with, its costs and its checks.
        /// </summary>
        public class StopLimitOrderServices
        {
            public StopLimitOrderServices(IPlaceStopLimitOrderV2Action place, IUpdateStopLimitOrderV2Action update, ICancelStopLimitOrderV2Action cancel,
                IRequestV2SimulationStopLimitOrderAction requestSimulation, ICashEquityOrderSummaryV2Factory orderSummaryFactory, IValidator validator) =>
                (Place, Update, Cancel, RequestSimulation, OrderSummaryFactory, Validator) = (place, update, cancel, requestSimulation, orderSummaryFactory, validator);

            public IPlaceStopLimitOrderV2Action Place { get; }

            public IUpdateStopLimitOrderV2Action Update { get; }

            public ICancelStopLimitOrderV2Action Cancel { get; }

            public IRequestV2SimulationStopLimitOrderAction RequestSimulation { get; }

            public ICashEquityOrderSummaryV2Factory OrderSummaryFactory { get; }

            public IValidator Validator { get; }
        }
    }
}
