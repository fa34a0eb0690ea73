/*
 * Sends stop/limit order create, update and cancel requests down one shared path and wraps each
 * outcome in a read-only response. Each public method on OrderDataService hands its request to
 * RequestV2. RequestV2 passes the request's transaction id and the repository's
 * PlaceStopLimitOrderV2 call to the inherited TryRequestV2, which returns a repository response
 * and an order change. PlaceOrderV2Response exposes the order's status, id, direction, quantity
 * and trigger price from that change, and falls back to null, zero or default when no change is
 * present. It also derives a pass/fail result from a timeout flag and the change's status.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices.Base;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using SOLRIRO.FenvaRex.Common;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.TradeV2.DataServices
{
    public class OrderDataService : DataServiceBase, IOrderDataService
    {
        private readonly IOrderRepository _orderRepository;

        /// <summary>
        /// The update and session services go to the base class, which supplies TryRequestV2. The
        /// repository is kept here for RequestV2.
        /// </summary>
        public OrderDataService(IGlobalLSUpdatesService globalLSUpdatesService, IOrderV2SessionService orderV2SessionService, IOrderRepository orderRepository)
            : base(globalLSUpdatesService, orderV2SessionService) => _orderRepository = orderRepository;

        /// <summary>
        /// Create, update and cancel differ only in their request type and share RequestV2
        /// unchanged.
        /// </summary>
        public Task<IPlaceOrderV2Response> PlaceStopLimitOrderV2(IStopLimitOrderCreateRequestV2 request, CancellationToken cancellationToken = default) =>
            RequestV2(request, cancellationToken);

        public Task<IPlaceOrderV2Response> UpdateStopLimitOrderV2(IStopLimitOrderUpdateRequestV2 request, CancellationToken cancellationToken = default) =>
            RequestV2(request, cancellationToken);

        public Task<IPlaceOrderV2Response> CancelStopLimitOrderV2(IStopLimitOrderCancelRequestV2 request, CancellationToken cancellationToken = default) =>
            RequestV2(request, cancellationToken);

        /// <summary>
        /// The repository's one stop/limit call sends a create, update or cancel request alike; the
        /// response is joined with the streamed change of the same transaction.
        /// </summary>
        private async Task<IPlaceOrderV2Response> RequestV2(FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base.IStopLimitOrderRequestV2Base request, CancellationToken cancellationToken)
        {
            // The base helper receives the repository method itself rather than its result, so the
            // base decides when the request is actually sent.
            var (response, orderChange) = await TryRequestV2(request.TransactionId, request, _orderRepository.PlaceStopLimitOrderV2, cancellationToken);
            // isTimedOut is left at its default of false here, so ExecutionResult for these
            // responses depends only on the change's status.
            return new PlaceOrderV2Response(response, orderChange);
        }
    }

    public class PlaceOrderV2Response : IPlaceOrderV2Response
    {
        /// <summary>
        /// May be null, in which case every order-detail property below returns its fallback value.
        /// </summary>
        private readonly OrderV2Change _orderChange;
        /// <summary>
        /// When true, it forces ExecutionResult to Failed whatever the change says.
        /// </summary>
        private readonly bool _isTimedOut;
        private readonly IPlaceOrderResponse _placeOrderResponse;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlaceOrderV2Response(
            IPlaceOrderResponse placeOrderResponse,
            OrderV2Change orderChange,
            bool isTimedOut = false)
        {
            // The public properties below read these fields.
            _placeOrderResponse = placeOrderResponse;
            _orderChange = orderChange;
            _isTimedOut = isTimedOut;
        }

        public IPlaceOrderResponse PlaceOrderResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _placeOrderResponse;
        }
        public FenvaRex.Domain.Enums.OrderStatus? OrderStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderChange?.StatusId;
        }
        public string OrderRejectReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderChange?.ReasonText;
        }
        /// <summary>
        /// Returns 0 when no change is present.
        /// </summary>
        public long OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderChange?.OrderId ?? 0;
        }
        /// <summary>
        /// Returns default(DateTime) when no change is present, the same fallback that Direction
        /// uses for its enum.
        /// </summary>
        public System.DateTime LastChangedDateTimeUtc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderChange?.LastChangedDateTimeUtc ?? default;
        }
        public Domain.Enums.Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderChange?.OrderDirectionId ?? default;
        }
        public decimal OriginalQuantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderChange?.OriginalQuantity ?? 0;
        }
        public decimal TriggerPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderChange?.TriggerPrice ?? 0;
        }
        public FenvaRex.Mobile.Core.Enums.TradeV2.OrderV2ExecutionResult ExecutionResult
        {
            // Failed if timed out or rejected, otherwise Success. For example, with no timeout and
            // a null change, the status comparison is null == Rejected, which is false, so the
            // result is Success.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _isTimedOut || _orderChange?.StatusId == FenvaRex.Domain.Enums.OrderStatus.Rejected ? FenvaRex.Mobile.Core.Enums.TradeV2.OrderV2ExecutionResult.Failed : FenvaRex.Mobile.Core.Enums.TradeV2.OrderV2ExecutionResult.Success;
        }
    }
}
