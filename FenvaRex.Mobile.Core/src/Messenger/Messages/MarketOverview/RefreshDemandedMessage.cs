using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Asks the screens showing a market's quote to read it again (a pull to refresh).
    /// </summary>
    public class RefreshDemandedMessage : MvxMessage
    {
        public RefreshDemandedMessage(object sender) : base(sender)
        {
        }
    }
}
