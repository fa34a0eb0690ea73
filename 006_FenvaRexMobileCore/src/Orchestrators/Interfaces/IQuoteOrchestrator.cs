using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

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
    }
}
