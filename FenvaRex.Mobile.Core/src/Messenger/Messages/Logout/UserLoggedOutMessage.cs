using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Logout
{
    /// <summary>
    /// The user has logged out.
    /// </summary>
    public class UserLoggedOutMessage : MvxMessage
    {
        public UserLoggedOutMessage(object sender) : base(sender)
        {
        }
    }
}
