/*
 * When a change in a trade ticket's level of advancement is requested, this flips the ticket
 * fragment's content container with an animation. The callback passed to AnimateFlip sets the
 * requested advanced flag on both the trade and order view models of the sending ticket. The
 * fragment's OnFlipFinished is passed as the completion handler.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Transaction;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Transactions;
using Microsoft.Maui.ApplicationModel;

namespace FenvaRex.Mobile.Droid.Messenger.Observers.Transactions;

public class TicketLevelOfAdvancementChangeRequestedMessageObserver : MessageObserver<TicketLevelOfAdvancementChangeMessage>
{
    private readonly TradeTicketFragment _tradeTicketFragment;

    public TicketLevelOfAdvancementChangeRequestedMessageObserver(TradeTicketFragment tradeTicketFragment) : base(false)
    {
        _tradeTicketFragment = tradeTicketFragment;
    }

    protected override Task OnMessageArrived(TicketLevelOfAdvancementChangeMessage messageToHandle)
    {
        _tradeTicketFragment
            .View
            .FindViewById(Resource.Id.contentContainer)
            .AnimateFlip(() => SetAdvanced(messageToHandle), _tradeTicketFragment.OnFlipFinished);

        return Task.CompletedTask;
    }

    private void SetAdvanced(TicketLevelOfAdvancementChangeMessage messageToHandle)
    {
        // This runs on the current activity's UI thread. The casts require the sender to be an
        // ITradeTicketViewModelBase whose TradeViewModel and OrderViewModel both implement
        // IAdvancedTicketStateHolder; otherwise an InvalidCastException is thrown.
        Platform.CurrentActivity.RunOnUiThread(() =>
        {
            ((IAdvancedTicketStateHolder)((ITradeTicketViewModelBase) messageToHandle.Sender).TradeViewModel).IsAdvancedTicket = messageToHandle.Advanced;
            ((IAdvancedTicketStateHolder)((ITradeTicketViewModelBase)messageToHandle.Sender).OrderViewModel).IsAdvancedTicket = messageToHandle.Advanced;
        });
    }
}
