using System.Collections.Generic;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces
{
    /// <summary>
    /// The user's unread inbox campaigns, as the screens' inbox badge interactions pass them on.
    /// </summary>
    public interface IUnreadInboxCampaignsPO
    {
        /// <summary>
        /// The campaigns shown, in the order given.
        /// </summary>
        ICiObservableCollection<IInboxCampaignPO> InboxCampaigns { get; }

        /// <summary>
        /// Shows the given campaigns in place of those shown.
        /// </summary>
        void UpdateInboxCampaigns(IList<IInboxCampaignPO> inboxCampaigns);
    }
}
