/*
 * Carries a device network access state, with its sender, through the messenger;
 * ShouldUpdateViewModel starts true and may be changed before the message is published.
 */
namespace FenvaRex.Mobile.Core.Messenger.Messages.Connectivity
{
    using MvvmCross.Plugin.Messenger;
    using SOLRIRO.FenvaRex.Common.Enums;

    public class InternetConnectionChangedMessage : MvxMessage
    {
        public InternetConnectionChangedMessage(object sender, NetworkAccess networkState)
            : base(sender)
        {
            this.NetworkState = networkState;
        }

        public NetworkAccess NetworkState { get; }

        public bool ShouldUpdateViewModel { get; set; } = true;
    }
}
