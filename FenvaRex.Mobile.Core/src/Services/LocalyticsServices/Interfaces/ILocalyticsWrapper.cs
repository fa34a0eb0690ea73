/*
 * Wraps the Localytics SDK behind an interface. It covers initialization from a platform launch
 * object, the customer ID and sessions, and event tagging with optional attributes and customer
 * value increase. It also covers location monitoring, uploads, and inbox campaign refresh, read,
 * displayed and delete calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LocalyticsXamarin.Common;


namespace FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces
{
    public interface ILocalyticsWrapper
    {
        Task Initialize(object platformLaunchNativeObject);

        void SetCustomerUserId(string customerId);

        void OpenSession();

        void CloseSession();

        void TagEvent(string eventName, IDictionary<string, string> attributes = null, long? customerValueIncrease = null);

        void SetLocationMonitoringEnabled(bool enabled);

        void Upload();

        Task<IInboxCampaign[]> RefreshInboxCampaigns();

        bool TryResetCache();

        Task SetDisplayed(long campaignId);

        Task<bool> SetRead(long campaignId);

        Task<bool> DeleteInboxCampaignMessage(long campaignId);
    }
}
