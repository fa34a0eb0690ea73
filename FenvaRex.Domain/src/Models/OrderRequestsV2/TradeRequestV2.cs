/*
 * Describes a direct trade: request type, execution policy, market, direction, quantity, an
 * optional notional value currency id and a transaction id. It implements ITradeRequestV2 without
 * either base class, so it holds every field itself. Each value is set once in the constructor and
 * read through a get-only property, so a request cannot change after it is built.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;

namespace FenvaRex.Domain.Models.OrderRequestsV2
{
    public class TradeRequestV2 : ITradeRequestV2
    {
        private readonly Direction _direction;
        private readonly decimal _quantity;
        /// <summary>
        /// Nullable, so a trade can be built with no notional value currency; null is stored and
        /// returned as given.
        /// </summary>
        private readonly int? _notionalValueCurrencyId;
        private readonly RequestType _requestType;
        private readonly ExecutionPolicyType _executionPolicy;
        private readonly IMarket _market;
        private readonly Guid _transactionId;

        /// <summary>
        /// The transaction id is the last parameter here, unlike the RFQ requests that take it
        /// first.
        /// </summary>
        public TradeRequestV2(RequestType requestType,
                              ExecutionPolicyType executionPolicy,
                              IMarket market,
                              Direction direction,
                              decimal quantity,
                              int? notionalValueCurrencyId,
                              Guid transactionId)
        {
            _direction = direction;
            _quantity = quantity;
            _notionalValueCurrencyId = notionalValueCurrencyId;
            _requestType = requestType;
            _executionPolicy = executionPolicy;
            _market = market;
            _transactionId = transactionId;
        }

        public RequestType RequestType
        {
            get { return _requestType; }
        }

        public ExecutionPolicyType ExecutionPolicy
        {
            get { return _executionPolicy; }
        }

        public IMarket Market
        {
            get { return _market; }
        }

        public Guid TransactionId
        {
            get { return _transactionId; }
        }

        public Direction Direction
        {
            get { return _direction; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
        }

        public int? NotionalValueCurrencyId
        {
            get { return _notionalValueCurrencyId; }
        }
    }
}
