/*
 * Carries the fields shared by every request-for-quote order request: transaction id, request
 * type, market and execution policy. All are set once in the constructor and read through get-only
 * properties.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;

namespace FenvaRex.Domain.Models.OrderRequestsV2.Base
{
    public class RfqOrderRequestV2Base : IRfqOrderRequestV2Base
    {
        private readonly RequestType _requestType;
        private readonly IMarket _market;
        private readonly Guid _transactionId;
        private readonly ExecutionPolicyType _executionPolicyType;

        /// <summary>
        /// Protected, so instances are only made through derived requests such as RfqOrderRequestV2
        /// and TradeAgainstQuoteRequestV2, which add their own fields.
        /// </summary>
        protected RfqOrderRequestV2Base(Guid transactionId,
                                        RequestType requestType,
                                        IMarket market,
                                        ExecutionPolicyType executionPolicyType)
        {
            _transactionId = transactionId;
            _executionPolicyType = executionPolicyType;
            _requestType = requestType;
            _market = market;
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

        public ExecutionPolicyType ExecutionPolicyType
        {
            get { return _executionPolicyType; }
        }
    }
}
