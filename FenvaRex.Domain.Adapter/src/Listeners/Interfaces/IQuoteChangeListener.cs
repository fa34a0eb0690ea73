/*
 * Receives a quote change, as a QuoteChange value, through a single callback.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Domain.Adapter.Listeners.Interfaces
{
    public interface IQuoteChangeListener
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnQuoteChanged(QuoteChange quoteChange);
    }
}
