/*
 * Builds a V2 request to cancel a stop or limit order. The request is tagged CancelOrder and
 * carries the caller's order id, market and transaction id.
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

    /// <summary>
    /// Builds V2 requests that cancel a stop or limit order. It has no constructor dependencies and
    /// uses no DTO input.
    /// </summary>
    public class StopLimitOrderCancelRequestV2Factory : IStopLimitOrderCancelRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderCancelRequestV2Factory()
        {
        }
    

        public IStopLimitOrderCancelRequestV2 Create(long orderId, IMarket market, Guid transactionId)
        {
            // The request type is fixed here. The order id comes first and the transaction id
            // last, in the same order as the request's constructor.
            return new StopLimitOrderCancelRequestV2(orderId, RequestType.CancelOrder, market, transactionId);
        }
    }
}
