/*
 * Builds requests to trade against an existing quote. The request type is fixed to PlaceOrder and
 * the policy to TradeAgainstQuote, and the caller supplies the transaction id, quote id, trigger
 * price and market.
 */
using ExecutionPolicyType = FenvaRex.Domain.Enums.ExecutionPolicyType;
using OrderExpiryType = FenvaRex.Domain.Enums.OrderExpiryType;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.OrderRequestsV2;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories.OrderRequestsV2
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;

    #endregion

    public class TradeAgainstQuoteRequestV2Factory : ITradeAgainstQuoteRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeAgainstQuoteRequestV2Factory()
        {
        }
    

        public ITradeAgainstQuoteRequestV2 Create(Guid transactionId, decimal triggerPrice, long quoteId, IMarket market)
        {
            // The constructor takes quoteId before triggerPrice, the reverse of Create's parameter
            // order, so keep this order when editing.
            return new TradeAgainstQuoteRequestV2(transactionId, RequestType.PlaceOrder, market, ExecutionPolicyType.TradeAgainstQuote, quoteId, triggerPrice);
        }
    }
}
