/*
 * Holds a nullable request id, a PlaceOrderStatus and a reason string fixed at construction, plus
 * one property that callers can change after creation.
 */
namespace FenvaRex.Domain.Models
{
    using System;
    using Interfaces;
    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

    /// <summary>
    /// Plain holder with no checks; RequestId and Reason may be null.
    /// </summary>
    public class PlaceOrderResponse : IPlaceOrderResponse
    {
        public PlaceOrderResponse(Guid? requestId, PlaceOrderStatus placeOrderStatus, string reason)
        {
            RequestId = requestId;
            PlaceOrderStatus = placeOrderStatus;
            Reason = reason;
        }

        public Guid? RequestId { get; }
        public PlaceOrderStatus PlaceOrderStatus { get; }
        public string Reason { get; }

        /// <summary>
        /// The only settable member; the constructor leaves it null until a caller assigns it.
        /// </summary>
        public Interfaces.OrderRequestsV2.Base.IStopLimitOrderRequestV2Base OriginalNewOrder { get; set; }
    }
}
