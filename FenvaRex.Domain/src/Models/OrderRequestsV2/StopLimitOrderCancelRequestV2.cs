/*
 * Cancels a stop limit order identified by its order id, carrying only the request type, market
 * and transaction id besides it. It has no trigger price, quantity or expiry, and does not derive
 * from the create and update base. All values are fixed at construction.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;

namespace FenvaRex.Domain.Models.OrderRequestsV2
{
    public class StopLimitOrderCancelRequestV2 : IStopLimitOrderCancelRequestV2
    {
        private readonly long _orderId;
        private readonly RequestType _requestType;
        private readonly IMarket _market;
        private readonly Guid _transactionId;

        public StopLimitOrderCancelRequestV2(long orderId,
                                             RequestType requestType,
                                             IMarket market,
                                             Guid transactionId)
        {
            _orderId = orderId;
            _requestType = requestType;
            _market = market;
            _transactionId = transactionId;
        }

        public long OrderId
        {
            get { return _orderId; }
        }

        public RequestType RequestType
        {
            get { return _requestType; }
        }

        public IMarket Market
        {
            get { return _market; }
        }

        public Guid TransactionId
        {
            get { return _transactionId; }
        }
    }
}
