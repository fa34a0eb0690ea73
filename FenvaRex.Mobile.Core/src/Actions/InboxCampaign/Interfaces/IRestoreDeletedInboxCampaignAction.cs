using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Parameters;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces
{
    /// <summary>
    /// What callers of RestoreDeletedInboxCampaignAction use of it.
    /// </summary>
    public interface IRestoreDeletedInboxCampaignAction
    {
        Task DoRestoreDeletedCampaignAction(RestoreDeletedInboxCampaignActionParameter parameter);
    }
}
