/*
 * Trades against an existing quote, named by its quote id, at a given trigger price, adding these
 * two values to the shared request-for-quote fields. All values are fixed at construction.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.OrderRequestsV2.Base;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Models.OrderRequestsV2
{
    public class TradeAgainstQuoteRequestV2 : RfqOrderRequestV2Base,
                                              ITradeAgainstQuoteRequestV2
    {
        private readonly long _quoteId;
        private readonly decimal _triggerPrice;

        public long QuoteId
        {
            get { return _quoteId; }
        }

        public decimal TriggerPrice
        {
            get { return _triggerPrice; }
        }
    

        public TradeAgainstQuoteRequestV2(Guid transactionId, Domain.Enums.RequestType requestType, Models.Interfaces.IMarket market, Domain.Enums.ExecutionPolicyType executionPolicyType,
            long quoteId, decimal triggerPrice)
            : base(transactionId, requestType, market, executionPolicyType)
        {
            _quoteId = quoteId;
            _triggerPrice = triggerPrice;
        }
    }
}
