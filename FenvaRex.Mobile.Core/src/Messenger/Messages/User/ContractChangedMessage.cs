using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.User
{
    /// <summary>
    /// The user's contract (account application state) has changed.
    /// </summary>
    public class ContractChangedMessage : MvxMessage
    {
        public ContractChangedMessage(object sender) : base(sender)
        {
        }
    }
}
