/*
 * Messenger message that carries a push notification payload next to its sender; the payload is
 * set once in the constructor and cannot change.
 */
using FenvaRex.Mobile.Core.Models.PushNotifications;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages;

public class NewNotificationMessage : MvxMessage
{
    public NewNotificationMessage(object sender, PushPayload payload) : base(sender)
    {
        Payload = payload;
    }

    public PushPayload Payload { get; }
}
