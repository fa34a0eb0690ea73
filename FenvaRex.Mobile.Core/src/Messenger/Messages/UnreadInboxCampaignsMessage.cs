using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Carries the unread inbox campaigns to the screens that show their count.
    /// </summary>
    public class UnreadInboxCampaignsMessage : MvxMessage
    {
        public UnreadInboxCampaignsMessage(object sender, IUnreadInboxCampaignsPO unreadInboxCampaigns)
            : base(sender)
        {
            UnreadInboxCampaigns = unreadInboxCampaigns;
        }

        public IUnreadInboxCampaignsPO UnreadInboxCampaigns { get; }
    }
}
