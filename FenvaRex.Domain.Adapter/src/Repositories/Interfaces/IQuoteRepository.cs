/*
 * Manages a quote subscription and per-quote listeners: subscribing, unsubscribing or resetting,
 * and adding or removing an IQuoteChangeListener for a quote id. Every member except the
 * synchronous reset returns a task.
 */
using FenvaRex.Domain.Adapter.Listeners.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Adapter.Repositories.Interfaces
{
    public interface IQuoteRepository
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Subscribe();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Unsubscribe();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResetSubscription();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task AddListener(int quoteId, IQuoteChangeListener quoteChangeListener);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task RemoveListener(int quoteId, IQuoteChangeListener quoteChangeListener);
    }
}
