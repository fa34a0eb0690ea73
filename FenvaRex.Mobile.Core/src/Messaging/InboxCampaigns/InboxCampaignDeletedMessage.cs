/*
 * Messenger notice that an inbox campaign was deleted. Subscribers react to its type, and only the
 * sender is passed to the MvxMessage base.
 */
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messaging.InboxCampaigns
{
    /// <summary>
    /// An inbox campaign was deleted.
    /// </summary>
    public class InboxCampaignDeletedMessage : MvxMessage
    {
        public InboxCampaignDeletedMessage(object sender, IInboxCampaignPO inboxCampaign) : base(sender)
        {
        }
    }
}
