/*
 * Messenger message with no data beyond its sender; its type alone is the signal.
 */
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Trade;

public class PositionClosedMessage: MvxMessage
{
    public PositionClosedMessage(object sender) : base(sender)
    {
    }
}
