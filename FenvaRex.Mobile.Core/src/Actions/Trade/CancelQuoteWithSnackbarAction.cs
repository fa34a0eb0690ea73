/*
 * Cancels the quote held in the data context, then publishes a snackbar message built from that
 * quote through the MvvmCross messenger.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Infrastructure;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public class CancelQuoteWithSnackbarAction : GuardedDataContextAction<IQuoteHandler>, ICancelQuoteWithSnackbarAction
    {
        private readonly IMvxMessenger _messenger;

        public CancelQuoteWithSnackbarAction(IMvxMessenger messenger)
        {
            _messenger = messenger;
        }

        protected override async Task ExecuteAction()
        {
            await DataContext.CancelQuoteButtonAsync();
            // This runs only after the cancel has finished, so if CancelQuoteButtonAsync throws,
            // no snackbar is published.
            _messenger.Publish(new SnackBarMessage(this, DataContext.GetMessageFromQuote()));
        }
    }
}
