/*
 * Builds market-order trade requests with PlaceOrder and the MarketOrder policy. One overload
 * sizes the trade by quantity alone, and the other also names the currency of a notional value.
 * Unlike the request-for-quote factory, the transaction id comes last here.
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

    public class TradeRequestV2Factory : ITradeRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeRequestV2Factory()
        {
        }
    

        public ITradeRequestV2 Create(Direction direction, decimal quantity, IMarket market, Guid transactionId)
        {
            // Passing null in the currency slot means the request carries no notional-value
            // currency.
            return new TradeRequestV2(RequestType.PlaceOrder, ExecutionPolicyType.MarketOrder, market, direction, quantity, null, transactionId);
        }

        /// <summary>
        /// A notional-value trade gives the amount in the given currency.
        /// </summary>
        public ITradeRequestV2 Create(Direction direction, decimal quantity, int notionalValueCurrencyId, IMarket market, Guid transactionId)
        {
            // This is the same request as the first overload, with the currency id in the slot
            // that the first overload leaves null.
            return new TradeRequestV2(RequestType.PlaceOrder, ExecutionPolicyType.MarketOrder, market, direction, quantity, notionalValueCurrencyId, transactionId);
        }
    }
}
