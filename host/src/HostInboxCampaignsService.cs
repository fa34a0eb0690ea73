using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console's inbox campaigns: the campaigns come from the phone's marketing SDK (Localytics), which this
    /// head does not have, so there are none to sync or clear.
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
