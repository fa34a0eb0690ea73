/*
 * Defines how a listener works on a pool of items grouped by trading account id. It can add and
 * remove items per account, send change notifications, force a reload of chosen accounts, and mark
 * entries as enqueued or updated by string id.
 */
using FenvaRex.Domain.Pools.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces
{
    public interface ITransactionsPoolInteractor<TPoolItemType>
    {
        /// <summary>
        /// Items are keyed by trading account id, and each key has its own list, which AddItem and
        /// RemoveItem address through the same id.
        /// </summary>
        IDictionary<int, IList<TPoolItemType>> Items { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task WaitForPoolInitialization();

        /// <summary>
        /// Whether streamed V2 changes are applied to the pool.
        /// </summary>
        bool ReactOnDraleliaUpdates { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddItem(int tradingAccountId, TPoolItemType itemToAdd);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RemoveItem(int tradingAccountId, TPoolItemType itemToRemove);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void NotifyAboutUpdate();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ForceUpdateItems(IList<int> tradingAccountIds);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DraleliaUpdateEnqueued(string id);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetOrderAsUpdated(string orderId);
    }
}
