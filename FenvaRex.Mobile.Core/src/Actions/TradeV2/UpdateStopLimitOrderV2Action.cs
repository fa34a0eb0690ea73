/*
 * Amends an existing stop or limit order. Execute first opens an update session with the order's
 * identity and new values, then builds an update request and sends it through the order data
 * service. It uses the good-till-date factory method when the order is GoodTillDate with an expiry
 * time, and the general one otherwise.
 */
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using DryIoc;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using MapsterMapper;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    [Reuse(ReuseType.Transient)]
    public class UpdateStopLimitOrderV2Action : GuardedResultAction<IUpdateStopLimitOrderV2ActionParams, IPlaceOrderV2Response>, IUpdateStopLimitOrderV2Action
    {
        /// <summary>
        /// Receives the transaction id, order id, market name, direction id, quantity and trigger
        /// price when each amend starts.
        /// </summary>
        private readonly IUpdateCashEquityOrderSessionManager _updateCashEquityOrderSessionManager;
        private readonly IStopLimitOrderUpdateRequestV2Factory _stopLimitOrderUpdateRequestV2Factory;
        private readonly IOrderDataService _orderDataService;
        private readonly IMapper _mapper;

        public UpdateStopLimitOrderV2Action(IUpdateCashEquityOrderSessionManager updateCashEquityOrderSessionManager, IStopLimitOrderUpdateRequestV2Factory stopLimitOrderUpdateRequestV2Factory, IOrderDataService orderDataService, IMapper mapper)
        {
            _updateCashEquityOrderSessionManager = updateCashEquityOrderSessionManager;
            _stopLimitOrderUpdateRequestV2Factory = stopLimitOrderUpdateRequestV2Factory;
            _orderDataService = orderDataService;
            _mapper = mapper;
        }

        /// <summary>
        /// Opens an update session for the order under the transaction id, then sends the amend; a
        /// good-till-date order carries its expiry time.
        /// </summary>
        protected override Task<IPlaceOrderV2Response> Execute(IUpdateStopLimitOrderV2ActionParams parameter, CancellationToken cancellationToken = default)
        {
            // Called before the request is built or sent, so the session is already open even if
            // building or sending then throws.
            _updateCashEquityOrderSessionManager.StartSession(parameter.TransactionId, parameter.OrderId, parameter.Market.Name, parameter.DirectionId,
                parameter.Quantity, parameter.TriggerPrice);

            // Unlike creation, the update request carries no direction or order type. A
            // GoodTillDate order with a null expiry falls to Create, with GoodTillDate cast by its
            // number to OrderExpiryType.
            var request = parameter.OrderApplicability == OrderApplicability.GoodTillDate && parameter.OrderExpiryDateTimeUtc.HasValue
                ? _stopLimitOrderUpdateRequestV2Factory.CreateForGtt(parameter.OrderId, parameter.Market, parameter.TriggerPrice, parameter.Quantity,
                    parameter.OrderExpiryDateTimeUtc.Value, parameter.TransactionId)
                : _stopLimitOrderUpdateRequestV2Factory.Create(parameter.OrderId, parameter.Market, parameter.TriggerPrice, parameter.Quantity,
                    (OrderExpiryType)parameter.OrderApplicability, parameter.TransactionId);
            // The task is returned unawaited, so the session started above is not touched here
            // whatever the outcome.
            return _orderDataService.UpdateStopLimitOrderV2(request, cancellationToken);
        }
    }
}
