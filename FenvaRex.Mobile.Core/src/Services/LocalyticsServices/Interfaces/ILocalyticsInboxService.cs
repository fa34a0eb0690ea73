using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;


namespace FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces
{
    public interface ILocalyticsInboxService
    {
        /// <summary>
        /// A false result means the cache was not reset.
        /// </summary>
        Task<bool> TryResetCache();

        Task<bool> HasUnread();

        /// <summary>
        /// Gives the unread count as a number, where HasUnread only says whether any exist.
        /// </summary>
        Task<long> FetchNumberOfUnreadMessages();

        Task<IInboxCampaignPO[]> FetchAll();

        Task<IInboxCampaignPO[]> FetchUnread();

        /// <summary>
        /// The boolean result reports whether the campaign was marked; callers should check it.
        /// </summary>
        Task<bool> MarkAsRead(IInboxCampaignPO inboxCampaignPO);

        Task<bool> MarkAsDeleted(IInboxCampaignPO inboxCampaignPO);

        Task ClearLedger();

        /// <summary>
        /// The campaigns of the inbox's format, each with the state the ledger keeps for it.
        /// </summary>
        Task<IInboxCampaignPO[]> GetInboxCampaigns();

        /// <summary>
        /// Shows an unread campaign directly and records it as displayed; false when it is not one to show.
        /// </summary>
        Task<bool> ShowInboxCampaign(IInboxCampaignPO inboxCampaign);

        Task SetDisplayed(long campaignId);
    }
}
