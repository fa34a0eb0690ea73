using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Trade;

/// <summary>
/// A trade order's confirmation, observed by the trade ticket's OrderConfirmationMessageObserver.
/// </summary>
public class OrderConfirmationMessage : MvxMessage
{
    public OrderConfirmationMessage(object sender) : base(sender)
    {
    }
}
