using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using LocalyticsXamarin.Common;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console's marketing SDK wrapper (the phones wrap Localytics): no sessions or events go anywhere, and the
    /// inbox holds in memory the campaigns of InboxCampaigns.json (beside this file) and those added to it.
    /// </summary>
    public class HostLocalyticsWrapper : ILocalyticsWrapper
    {
        private readonly List<IInboxCampaign> _inboxCampaigns = new List<IInboxCampaign>(
            Newtonsoft.Json.JsonConvert.DeserializeObject<HostInboxCampaign[]>(System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "InboxCampaigns.json"))));

        public void Add(IInboxCampaign inboxCampaign)
        {
            lock (_inboxCampaigns) _inboxCampaigns.Add(inboxCampaign);
        }

        public Task Initialize(object platformLaunchNativeObject) => Task.CompletedTask;

        public void SetCustomerUserId(string customerId)
        {
        }

        public void OpenSession()
        {
        }

        public void CloseSession()
        {
        }

        public void TagEvent(string eventName, IDictionary<string, string> attributes = null, long? customerValueIncrease = null)
        {
        }

        public void SetLocationMonitoringEnabled(bool enabled)
        {
        }

        public void Upload()
        {
        }

        public Task<IInboxCampaign[]> RefreshInboxCampaigns()
        {
            lock (_inboxCampaigns) return Task.FromResult(_inboxCampaigns.ToArray());
        }

        /// <summary>
        /// There is no SDK cache here to reset.
        /// </summary>
        public bool TryResetCache() => false;

        public Task SetDisplayed(long campaignId) => Task.CompletedTask;

        public Task<bool> SetRead(long campaignId)
        {
            lock (_inboxCampaigns) return Task.FromResult(_inboxCampaigns.Any(c => c.CampaignId == campaignId));
        }

        public Task<bool> DeleteInboxCampaignMessage(long campaignId)
        {
            lock (_inboxCampaigns) return Task.FromResult(_inboxCampaigns.RemoveAll(c => c.CampaignId == campaignId) > 0);
        }
    }

    /// <summary>
    /// An inbox campaign as the console's wrapper holds it.
    /// </summary>
    public class HostInboxCampaign : IInboxCampaign
    {
        public long CampaignId { get; init; }
        public long SortOrder { get; init; }
        public string Title { get; init; }
        public string Summary { get; init; }
        public string ThumbnailUrl { get; init; }
        public string ThumbnailPlaceholder { get; init; }
        public DateTime? ReceivedDate { get; init; }
        public long FormatFilter { get; init; }
    }
}
