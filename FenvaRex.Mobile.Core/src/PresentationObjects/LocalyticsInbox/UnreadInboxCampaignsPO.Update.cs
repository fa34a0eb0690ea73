/*
 * Replaces the shown campaigns by refilling the existing collection, so anything bound to
 * InboxCampaigns stays on the same instance.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox
{
    public partial class UnreadInboxCampaignsPO
    {
        public void UpdateInboxCampaigns(IList<IInboxCampaignPO> inboxCampaigns)
        {
            // Clearing first means an empty list leaves nothing shown.
            _inboxCampaigns.Clear();
            // Order and duplicates are kept as given. A null list throws here, after the old
            // campaigns are gone.
            foreach (var inboxCampaign in inboxCampaigns)
            {
                _inboxCampaigns.Add(inboxCampaign);
            }
        }
    }
}
