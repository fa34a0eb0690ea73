/*
 * Sends order placement, update and cancellation requests to the trades-and-orders endpoint,
 * mapping domain requests to DTOs and responses back with Mapster. The V2 stop/limit path first
 * logs missing data on update requests, then returns a PlaceOrderResponse that carries the
 * original request. The PlaceOrder path also reports each accepted order id through the mock
 * service's DraleliaService broadcast.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using NLog;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration(false)]
    public partial class OrderRepository : IOrderRepository
    {
        /// <summary>
        /// NLog logger named after this class and shared by all instances; only ValidateIfNeeded
        /// writes to it.
        /// </summary>
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        readonly IMapper _mapper;
        private readonly IDraleliaUndeliveredUpdatesHandler _draleliaUndeliveredUpdatesHandler;
        private readonly ITradesAndOrdersEndpoint _tradesAndOrdersEndpoint;
        private readonly IMockApiAndLsService _mockApiAndLsService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderRepository(
            ITradesAndOrdersEndpoint tradesAndOrdersEndpoint,
            IMapper mapper,
            IDraleliaUndeliveredUpdatesHandler draleliaUndeliveredUpdatesHandler,
            IMockApiAndLsService mockApiAndLsService)
        {
            _mapper = mapper;
            _draleliaUndeliveredUpdatesHandler = draleliaUndeliveredUpdatesHandler;
            _tradesAndOrdersEndpoint = tradesAndOrdersEndpoint;
            _mockApiAndLsService = mockApiAndLsService;
        }

        public async Task<IPlaceOrderResponse> PlaceStopLimitOrderV2(IStopLimitOrderRequestV2Base stopLimitOrderRequestV2Base, CancellationToken cancellationToken = default)
        {
            // Validation only logs and never throws, so the order is sent even when problems are
            // reported.
            ValidateIfNeeded(stopLimitOrderRequestV2Base);
            // The V2 order call, tagged with the request's transaction id, which the streamed
            // order change carries back.
            var request = _mapper.Map<OrderV2RequestDTO>(stopLimitOrderRequestV2Base);
            var apiPlaceOrderResponseDto = await _tradesAndOrdersEndpoint.PlaceOrder(request, cancellationToken);
            // Mapped to the concrete PlaceOrderResponse rather than an interface, so that
            // OriginalNewOrder can be set before returning.
            var placeOrder = _mapper.Map<PlaceOrderResponse>(apiPlaceOrderResponseDto);
            placeOrder.OriginalNewOrder = stopLimitOrderRequestV2Base;
            return placeOrder;
        }

        public async Task<ITradeOrder> PlaceOrder(IOrderRequest tradeOrderRequest)
        {
            // Uses the NewStopLimitOrderRequestDTO shape and an endpoint overload that takes no
            // cancellation token.
            var request = _mapper.Map<NewStopLimitOrderRequestDTO>(tradeOrderRequest);
            var apiTradeOrder = await _tradesAndOrdersEndpoint.PlaceOrder(request);
            var tradeOrder = _mapper.Map<ITradeOrder>(apiTradeOrder);
            // The broadcast runs after mapping and before returning, so if it throws, the caller
            // gets the exception even though the endpoint has already accepted the order.
            _mockApiAndLsService.DraleliaService.GetLSPublicService().BroadcastOrderAccepted(tradeOrder.OrderId);
            return tradeOrder;
        }

        public async Task<ITradeOrder> UpdateOrder(IUpdateOrderRequest updateOrderRequest)
        {
            var request = _mapper.Map<UpdateStopLimitOrderRequestDTO>(updateOrderRequest);
            var apiTradeOrder = await _tradesAndOrdersEndpoint.UpdateOrder(request);
            var tradeOrder = _mapper.Map<ITradeOrder>(apiTradeOrder);
            return tradeOrder;
        }

        public async Task<ITradeOrder> CancelOrder(int orderId, int tradingAccountId, int marketId)
        {
            // The three ids go straight into the cancel DTO with no local checks.
            var apiTradeOrder = await _tradesAndOrdersEndpoint.CancelOrder(
                new CancelOrderRequestDTO { OrderId = orderId, TradingAccountId = tradingAccountId, MarketId = marketId });
            return _mapper.Map<ITradeOrder>(apiTradeOrder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateIfNeeded(IStopLimitOrderRequestV2Base stopLimitOrderRequestV2Base)
        {
            // Any request that is not IStopLimitOrderUpdateRequestV2, or that has RequestData,
            // returns without logging. Example: an update with no RequestData and a PreAmendDetail
            // with StopLevel 1.5 and LimitLevel 0 logs "No RequestData", then "StopLevel".
            if (!(stopLimitOrderRequestV2Base is IStopLimitOrderUpdateRequestV2 order)) return;
            if (order.RequestData != null) return;
            AnotarLogger.Error("No RequestData");
            if (order.PreAmendDetail == null) return;

            if (order.PreAmendDetail.StopLevel > 0)
            {
                AnotarLogger.Error("StopLevel");
            }

            if (order.PreAmendDetail.LimitLevel > 0)
            {
                AnotarLogger.Error("LimitLevel");
            }
        }
    }
}
