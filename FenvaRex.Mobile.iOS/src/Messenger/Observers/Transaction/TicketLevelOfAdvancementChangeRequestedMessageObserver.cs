/*
 * Listens for TicketLevelOfAdvancementChangeMessage through the generic MessageObserver base,
 * whose type argument fixes the message this observer receives.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Transaction;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Services.UI;
using FenvaRex.Mobile.Core.ViewModels.Transaction.Tickets;
using FenvaRex.Mobile.iOS.Presenters;
using MvvmCross;

namespace FenvaRex.Mobile.iOS.Messenger.Observers.Transaction
{
    public class TicketLevelOfAdvancementChangeRequestedMessageObserver : MessageObserver<TicketLevelOfAdvancementChangeMessage>
    {
    }
}
