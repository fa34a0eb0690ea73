using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Trade;

/// <summary>
/// Asks the trade ticket to reset its trade screen, observed by ResetTradeViewModelObserver.
/// </summary>
public class ResetTradeViewModelMessage : MvxMessage
{
    public ResetTradeViewModelMessage(object sender) : base(sender)
    {
    }
}
