/*
 * Holds the fields shared by stop limit create and update requests: request type, market,
 * transaction id, trigger price, quantity and expiry. The class is abstract, so the create and
 * update requests derive from it and add either an order type and direction or an order id. Every
 * value is set once in the constructor and exposed through get-only properties, so a request does
 * not change after it is built.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;

namespace FenvaRex.Domain.Models.OrderRequestsV2.Base
{
    public abstract class StopLimitOrderCreateUpdateRequestV2Base : IStopLimitOrderCreateUpdateRequestV2Base
    {
        private readonly RequestType _requestType;
        private readonly IMarket _market;
        private readonly Guid _transactionId;

        private readonly decimal _triggerPrice;
        private readonly decimal _quantity;
        private readonly OrderExpiryType _orderExpiryType;
        /// <summary>
        /// Nullable, so a request can carry an expiry type with no expiry time; the value is kept
        /// exactly as passed.
        /// </summary>
        private readonly DateTime? _expiryDateTimeUtc;

        /// <summary>
        /// The transaction id comes last in the parameter list here, while the RFQ base takes it
        /// first.
        /// </summary>
        protected StopLimitOrderCreateUpdateRequestV2Base(RequestType requestType,
                                                          IMarket market,
                                                          decimal triggerPrice,
                                                          decimal quantity,
                                                          OrderExpiryType orderExpiryType,
                                                          DateTime? expiryDateTimeUtc,
                                                          Guid transactionId)
        {
            _requestType = requestType;
            _market = market;
            _transactionId = transactionId;
            _triggerPrice = triggerPrice;
            _quantity = quantity;
            _orderExpiryType = orderExpiryType;
            _expiryDateTimeUtc = expiryDateTimeUtc;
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

        public decimal TriggerPrice
        {
            get { return _triggerPrice; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
        }

        public OrderExpiryType OrderExpiryType
        {
            get { return _orderExpiryType; }
        }

        public DateTime? ExpiryDateTimeUtc
        {
            get { return _expiryDateTimeUtc; }
        }
    }
}
