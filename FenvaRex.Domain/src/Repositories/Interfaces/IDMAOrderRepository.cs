/*
 * Declares placing and cancelling DMA orders, each returning an ITradeOrder. Cancelling takes a
 * string order id, a trading account id and an optional market id.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IDMAOrderRepository
    {
        Task<ITradeOrder> PlaceOrder(IOrderRequest orderRequest, CancellationToken ct = default);
        Task<ITradeOrder> CancelOrder(string orderId, int tradingAccountId, int? marketId = null,
            CancellationToken ct = default);
    }
}
