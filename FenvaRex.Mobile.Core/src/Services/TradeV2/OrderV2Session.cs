/*
 * Carries one order session as three optional values, a session id, a session type and an order
 * id, set once by the constructor and exposed read-only afterwards.
 */
using FenvaRex.Mobile.Core.Enums.TradeV2;
using System;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public class OrderV2Session
    {
        private readonly Guid? _sessionId;
        private readonly OrderV2SessionType? _orderV2SessionType;
        private readonly long? _orderId;

        /// <summary>
        /// Any argument may be null; none of them is checked.
        /// </summary>
        public OrderV2Session(Guid? sessionId, OrderV2SessionType? orderV2SessionType, long? orderId)
        {
            _sessionId = sessionId;
            _orderV2SessionType = orderV2SessionType;
            _orderId = orderId;
        }

        public Guid? SessionId => _sessionId;
        public OrderV2SessionType? OrderV2SessionType => _orderV2SessionType;
        public long? OrderId => _orderId;
    }
}
