using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Parameters.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces
{
    /// <summary>
    /// What callers of DeletePendingInboxCampaignAction use of it.
    /// </summary>
    public interface IDeletePendingInboxCampaignAction : IGuardedDataContextAction<IInboxCampaignsHolder, IInboxCampaignActionParameter>
    {
    }
}
