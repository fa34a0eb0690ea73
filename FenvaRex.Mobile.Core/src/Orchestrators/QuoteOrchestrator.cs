/*
 * Turns a quote-change listener into an awaitable call. HandleQuote registers this object for one
 * quote id, then waits on a task source. OnQuoteChanged completes that task with the first
 * matching change, or RejectAwaitingQuote cancels it; both remove the listener first. A new
 * HandleQuote overwrites the stored id and source, so only one quote is tracked at a time.
 */
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Domain.Adapter.Listeners.Interfaces;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Orchestrators
{
    public partial class QuoteOrchestrator 
        : IQuoteOrchestrator, 
        IQuoteChangeListener
    {
        private readonly IQuoteRepository _quoteRepository;

        private int _quoteId;
        private TaskCompletionSource<QuoteChange> _quoteReceivedTaskSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuoteOrchestrator(IQuoteRepository quoteRepository)
        {
            _quoteRepository = quoteRepository;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<QuoteChange> HandleQuote(IQuote quote)
        {
            _quoteId = quote.QuoteId;
            // Created before AddListener, so a change that arrives during registration already has
            // a source to complete.
            _quoteReceivedTaskSource = new TaskCompletionSource<QuoteChange>();
            await _quoteRepository.AddListener(_quoteId, this);
            return await _quoteReceivedTaskSource.Task;
        }

        /// <summary>
        /// Called to stop waiting for a quote: the awaited quote is cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RejectAwaitingQuote()
        {
            RemoveListener();
            // Cancelling makes the awaiting HandleQuote throw TaskCanceledException. The Try form
            // ignores a task that is already completed, and ?. covers a call made before any
            // HandleQuote.
            _quoteReceivedTaskSource?.TrySetCanceled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IQuoteChangeListener.OnQuoteChanged(QuoteChange quoteChange)
        {
            // Changes for other quotes are ignored, and the listener stays registered.
            if (quoteChange.QuoteId != _quoteId)
            {
                return;
            }

            RemoveListener();
            _quoteReceivedTaskSource?.TrySetResult(quoteChange);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveListener()
        {
            _quoteRepository.RemoveListener(_quoteId, this);
        }
    }
}
