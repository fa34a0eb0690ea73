/*
 * Declares order writes. Place, update and cancel each return an ITradeOrder, while the V2
 * stop-limit placement takes an IStopLimitOrderRequestV2Base and returns an IPlaceOrderResponse.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IOrderRepository
    {
        Task<ITradeOrder> PlaceOrder(IOrderRequest tradeOrderRequest);

        Task<IPlaceOrderResponse> PlaceStopLimitOrderV2(
            IStopLimitOrderRequestV2Base stopLimitOrderRequestV2Base,
            CancellationToken cancellationToken = default);

        Task<ITradeOrder> UpdateOrder(IUpdateOrderRequest updateOrderRequest);

        /// <summary>
        /// Unlike the DMA cancel, this one takes an int order id and a required market id.
        /// </summary>
        Task<ITradeOrder> CancelOrder(int orderId, int tradingAccountId, int marketId);
    }
}
