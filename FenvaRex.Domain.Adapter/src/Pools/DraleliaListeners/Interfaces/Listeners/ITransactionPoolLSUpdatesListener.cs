/*
 * Lets pool interactors register and unregister for changes on a listener, which also takes on the
 * task-safe operator contract it extends.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Pools.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners
{
    public interface ITransactionPoolLSUpdatesListener<TPoolItemType> : ITasksSafeOperator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddChangesListener(ITransactionsPoolInteractor<TPoolItemType> listener);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RemoveChangesListener(ITransactionsPoolInteractor<TPoolItemType> listener);
    }
}
