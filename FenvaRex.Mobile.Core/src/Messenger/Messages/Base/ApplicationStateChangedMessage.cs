using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common.Enums;

namespace FenvaRex.Mobile.Core.Messenger.Messages.Base
{
    /// <summary>
    /// The app started, came to the foreground or went to the background; it tells the kind of connection the app has then.
    /// </summary>
    public class ApplicationStateChangedMessage : MvxMessage
    {
        public ApplicationStateChangedMessage(object sender, NetworkAccess networkState)
            : base(sender)
        {
            NetworkState = networkState;
        }

        public NetworkAccess NetworkState { get; }
    }
}
