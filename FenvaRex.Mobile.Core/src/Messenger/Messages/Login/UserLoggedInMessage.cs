/*
 * Messenger message with no data beyond its sender; its type alone signals a login.
 */
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Login;

public class UserLoggedInMessage : MvxMessage
{
    public UserLoggedInMessage(object sender) : base(sender)
    {
    }
}
