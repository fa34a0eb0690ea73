/*
 * Declares a pool of stop-limit order history that combines the shared pool lifecycle and the
 * refresh-transaction steps with an update-reaction flag, a forced update, and a history query
 * whose maxResults defaults to 100.
 */
using System.Collections.Generic;
using System.Threading;
using FenvaRex.Domain.Models.Interfaces;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public interface IOrdersHistoryPool : ITransactionsPool, IPool, ITasksSafeOperator,
        IGet<IStopLimitOrderHistory>, IRefreshTransactionHandler
    {
        bool ReactOnDraleliaUpdatesV2 { get; set; }
        Task ForceItemsUpdate();
        Task<IList<IStopLimitOrderHistory>> GetStopLimitOrderHistory(int maxResults = 100,
            CancellationToken ct = default);
    }
}
