using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console's inbox campaigns service: the Core's InboxCampaignsService is another version (held out), so
    /// nothing is synced or cleared here; the inbox screen reads HostLocalyticsWrapper's campaigns itself.
    /// </summary>
    public class HostInboxCampaignsService : IInboxCampaignsService
    {
        public void Clear()
        {
        }

        public void SyncDataFromLocalytics()
        {
        }
    }
}
