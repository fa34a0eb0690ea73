using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Domain.Adapter.Listeners.Interfaces;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Orchestrators
{
    /// <summary>
    /// Acts both as the orchestrator that is called and as the listener the quote repository
    /// notifies.
    /// </summary>
    public class QuoteOrchestrator 
        : IQuoteOrchestrator, 
        IQuoteChangeListener
    {
        private readonly IQuoteRepository _quoteRepository;

        private int _quoteId;
        /// <summary>
        /// Completed with the matching QuoteChange; _quoteId keeps the identifier of the quote
        /// currently awaited.
        /// </summary>
        private TaskCompletionSource<QuoteChange> _quoteReceivedTaskSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuoteOrchestrator(IQuoteRepository quoteRepository)
        {}

        /// <summary>
        /// Called to stop waiting for a quote; its body is empty as shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RejectAwaitingQuote()
        {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IQuoteChangeListener.OnQuoteChanged(QuoteChange quoteChange)
        {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveListener()
        {}
    }
}
