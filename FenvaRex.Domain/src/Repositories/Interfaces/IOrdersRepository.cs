/*
 * Declares order reads: active orders for one or several trading accounts, stop-limit order
 * history, a single order by id, and V2 variants keyed by client account rather than trading
 * account.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IOrdersRepository
    {
        Task<IActiveOrdersAggregate> GetActiveOrders(int tradingAccountId, int? maxResults = null,
            CancellationToken ct = default);

        /// <summary>
        /// Takes an array of trading account ids. In both active-order forms, maxResults defaults
        /// to null.
        /// </summary>
        Task<IActiveOrdersAggregate> GetActiveOrders(int[] tradingAccountIds, int? maxResults = null,
            CancellationToken ct = default);

        /// <summary>
        /// Both history reads default to 50: this form through maxResults for a trading account,
        /// and the V2 form through pageSize for a client account.
        /// </summary>
        Task<IList<IStopLimitOrderHistory>> GetStopLimitOrderHistory(int tradingAccountId, int maxResults = 50,
            CancellationToken ct = default);

        Task<IList<IStopLimitOrderHistory>> GetStopLimitOrderHistoryV2(int clientAccountId, int pageSize = 50,
            CancellationToken ct = default);

        Task<IOrder> GetOrder(int orderId, CancellationToken ct = default);

        Task<IActiveOrdersAggregate> GetOrdersV2(int clientAccountId, CancellationToken ct = default);
    }
}
