/*
 * Amends an existing stop limit order, identified by its order id, using the shared fields from
 * the create and update base.
 */
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.OrderRequestsV2.Base;

namespace FenvaRex.Domain.Models.OrderRequestsV2
{
    public class StopLimitOrderUpdateRequestV2 : StopLimitOrderCreateUpdateRequestV2Base,
                                                 IStopLimitOrderUpdateRequestV2
    {
        private readonly long _orderId;

        public long OrderId
        {
            get { return _orderId; }
        }

        /// <summary>
        /// Unlike the other values, this and PreAmendDetail are settable after construction and
        /// start as null.
        /// </summary>
        public object RequestData { get; set; }

        public IStopLimitOrderPreAmendDetail PreAmendDetail { get; set; }
    

        public StopLimitOrderUpdateRequestV2(long orderId, Domain.Enums.RequestType requestType, Models.Interfaces.IMarket market, decimal triggerPrice, decimal quantity,
            Domain.Enums.OrderExpiryType orderExpiryType, DateTime? expiryDateTimeUtc, Guid transactionId)
            : base(requestType, market, triggerPrice, quantity, orderExpiryType, expiryDateTimeUtc, transactionId)
        {
            _orderId = orderId;
        }
    }
}
