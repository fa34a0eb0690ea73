/*
 * Declares the trade-history counterpart of the order-history pool, with the same lifecycle,
 * refresh-transaction and update-reaction members and a trade query whose maxResults defaults to
 * 100.
 */
using System.Collections.Generic;
using System.Threading;
using FenvaRex.Domain.Models.Interfaces;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public interface ITradesHistoryPool : ITransactionsPool, IPool, ITasksSafeOperator,
        IGet<ITradeHistory>, IRefreshTransactionHandler
    {
        bool ReactOnDraleliaUpdatesV2 { get; set; }
        Task ForceItemsUpdate();
        Task<IList<ITradeHistory>> GetTradeHistory(int maxResults = 100, CancellationToken ct = default);
    }
}
