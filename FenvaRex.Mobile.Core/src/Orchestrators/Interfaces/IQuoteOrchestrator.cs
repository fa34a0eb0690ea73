using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Orchestrators.Interfaces
{
    /// <summary>
    /// Handles incoming quotes and works out the resulting quote change.
    /// </summary>
    public interface IQuoteOrchestrator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<QuoteChange> HandleQuote(IQuote quote);

        /// <summary>
        /// Rejects any quote that is still waiting for a response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RejectAwaitingQuote();

        /// <summary>
        /// Passes the awaited quote's change on to its subscribers while they observe.
        /// </summary>
        QuoteChangeNotifier Notifier { get; }

        /// <summary>
        /// Asks for the quote and waits for its change; the error to show, or null when none.
        /// </summary>
        Task<ITradeErrorPO> Run(IQuote quote, bool notifyChange);
    }
}
