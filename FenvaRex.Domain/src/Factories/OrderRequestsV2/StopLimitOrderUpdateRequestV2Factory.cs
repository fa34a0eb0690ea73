/*
 * Builds V2 AmendOrder requests for an existing stop or limit order, which orderId identifies.
 * Create takes the caller's expiry type with no expiry time, while CreateForGtt forces GTT and
 * passes the given UTC time.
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
    /// Builds V2 requests that change an existing stop or limit order, using a DTO for the
    /// trades-and-orders endpoint. It has no constructor dependencies.
    /// </summary>
    public class StopLimitOrderUpdateRequestV2Factory : IStopLimitOrderUpdateRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderUpdateRequestV2Factory()
        {
        }
    

        /// <summary>
        /// Only the order id, market, new trigger price, quantity and expiry are passed; no order
        /// type or direction goes into an amend request.
        /// </summary>
        public IStopLimitOrderUpdateRequestV2 Create(long orderId, IMarket market, decimal triggerPrice, decimal quantity, OrderExpiryType orderExpiryType, Guid transactionId)
        {
            // The expiry time is null whatever orderExpiryType is; only CreateForGtt sets one.
            return new StopLimitOrderUpdateRequestV2(orderId, RequestType.AmendOrder, market, triggerPrice, quantity, orderExpiryType, null, transactionId);
        }

        public IStopLimitOrderUpdateRequestV2 CreateForGtt(long orderId, IMarket market, decimal triggerPrice, decimal quantity, DateTime expiryDateTimeUtc, Guid transactionId)
        {
            // The expiry time is passed as given, so it must already be in UTC.
            return new StopLimitOrderUpdateRequestV2(orderId, RequestType.AmendOrder, market, triggerPrice, quantity, OrderExpiryType.GTT, expiryDateTimeUtc, transactionId);
        }
    }
}
