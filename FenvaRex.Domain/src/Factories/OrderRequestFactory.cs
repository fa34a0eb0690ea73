/*
 * Builds requests for new orders from a market, direction, size, trigger price, applicability,
 * expiry, position method and optional limit and stop requests. It also wraps an existing request
 * with an order id to make an update request. The factory has no dependencies and keeps no state.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Builds order requests. It takes no constructor dependencies.
    /// </summary>
    public class OrderRequestFactory: IOrderRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderRequestFactory()
        {
            
        }
    

        /// <summary>
        /// source and orderReference default to null when the caller leaves them out. All arguments
        /// are forwarded in order to OrderRequest.
        /// </summary>
        public IOrderRequest Create(IMarket market, Direction direction, decimal quantity, decimal triggerPrice, OrderApplicability orderApplicability, DateTime? expiryDateTimeUtc, PositionMethod positionMethod, ILimitRequest limitRequest, IStopRequest stopRequest, string source = null, string orderReference = null)
        {
            return new OrderRequest(market, direction, quantity, triggerPrice, orderApplicability, expiryDateTimeUtc, positionMethod, limitRequest, stopRequest, source, orderReference);
        }

        /// <summary>
        /// The update pairs the target order's id with a whole IOrderRequest, such as one built by
        /// the overload above.
        /// </summary>
        public IUpdateOrderRequest Create(int orderId, IOrderRequest orderRequest)
        {
            return new UpdateOrderRequest(orderId, orderRequest);
        }
    }
}
