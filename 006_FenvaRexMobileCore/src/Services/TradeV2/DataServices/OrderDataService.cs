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
    }

    /// <summary>
    /// Result of placing an order, joining the place-order reply with the live order change and a
    /// timeout flag.
    /// </summary>
    public class PlaceOrderV2Response : IPlaceOrderV2Response
    {
        private readonly OrderV2Change _orderChange;
        private readonly bool _isTimedOut;
        private readonly IPlaceOrderResponse _placeOrderResponse;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlaceOrderV2Response(
            IPlaceOrderResponse placeOrderResponse,
            OrderV2Change orderChange,
            bool isTimedOut = false)
        {
            // The constructor keeps its arguments in private fields only; the public properties
            // below are getter-only auto-properties never set here, so they hold default values.
            _placeOrderResponse = placeOrderResponse;
            _orderChange = orderChange;
            // The timeout flag defaults to false, so callers pass true only when no order change
            // arrived in time.
            _isTimedOut = isTimedOut;
        }

        public IPlaceOrderResponse PlaceOrderResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        /// <summary>
        /// Nullable so a response can state that no order status is known.
        /// </summary>
        public FenvaRex.Domain.Enums.OrderStatus? OrderStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string OrderRejectReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public long OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public System.DateTime LastChangedDateTimeUtc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public Domain.Enums.Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public decimal OriginalQuantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        /// <summary>
        /// Not nullable, unlike the session's trigger price, so an order with no trigger price
        /// reads as 0.
        /// </summary>
        public decimal TriggerPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public FenvaRex.Mobile.Core.Enums.TradeV2.OrderV2ExecutionResult ExecutionResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
