/*
 * Builds V2 place-order requests for stop or limit orders. Create takes the expiry type from the
 * caller and passes no expiry time. CreateForGtt fixes the type to GTT and passes the given UTC
 * time. Both tag the request PlaceOrder and pass quantity before the expiry fields, with order
 * type and direction last.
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
    /// Builds V2 requests that create a stop or limit order from a DTO for the trades-and-orders
    /// endpoint. It has no constructor dependencies.
    /// </summary>
    public class StopLimitOrderCreateRequestV2Factory : IStopLimitOrderCreateRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderCreateRequestV2Factory()
        {
        }
    

        public IStopLimitOrderCreateRequestV2 Create(IMarket market, decimal triggerPrice, Direction direction, OrderV2Type orderType, decimal quantity, OrderExpiryType orderExpiryType, Guid transactionId)
        {
            // The expiry time is always null here, even when orderExpiryType is GTT; only
            // CreateForGtt supplies one.
            return new StopLimitOrderCreateRequestV2(RequestType.PlaceOrder, market, triggerPrice, quantity, orderExpiryType, null, transactionId, orderType, direction);
        }

        /// <summary>
        /// Good-till-time orders carry their expiry.
        /// </summary>
        public IStopLimitOrderCreateRequestV2 CreateForGtt(IMarket market, decimal triggerPrice, Direction direction, OrderV2Type orderType, decimal quantity, DateTime expiryDateTimeUtc, Guid transactionId)
        {
            // The expiry time is passed through as given, so the caller must already have
            // converted it to UTC.
            return new StopLimitOrderCreateRequestV2(RequestType.PlaceOrder, market, triggerPrice, quantity, OrderExpiryType.GTT, expiryDateTimeUtc, transactionId, orderType, direction);
        }
    }
}
