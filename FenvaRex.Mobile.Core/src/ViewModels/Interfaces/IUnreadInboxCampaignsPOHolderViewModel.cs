using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A screen that shows the user's unread inbox campaigns when they are raised.
    /// </summary>
    public interface IUnreadInboxCampaignsPOHolderViewModel
    {
        ICiInteraction<IUnreadInboxCampaignsPO> UnreadInboxCampaignsUpdated { get; }

        /// <summary>
        /// Hands the screen its unread campaigns: it shows them through UnreadInboxCampaignsUpdated.
        /// </summary>
        IUnreadInboxCampaignsPO UnreadInboxCampaignsPO
        {
            set => UnreadInboxCampaignsUpdated.Raise(value);
        }
    }
}
