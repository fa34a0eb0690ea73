using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Orchestrators
{
    /// <summary>
    /// The run of a quote that the quote action waits for: its change goes to the notifier's subscribers.
    /// </summary>
    public partial class QuoteOrchestrator
    {
        public QuoteChangeNotifier Notifier { get; } = new QuoteChangeNotifier();

        /// <summary>
        /// A quote the user cancelled while it ran ends without an error.
        /// </summary>
        public async Task<ITradeErrorPO> Run(IQuote quote, bool notifyChange)
        {
            QuoteChange change;
            try
            {
                change = await HandleQuote(quote);
            }
            catch (TaskCanceledException)
            {
                return null;
            }

            if (notifyChange)
                Notifier.Notify(change);
            return null;
        }
    }
}
