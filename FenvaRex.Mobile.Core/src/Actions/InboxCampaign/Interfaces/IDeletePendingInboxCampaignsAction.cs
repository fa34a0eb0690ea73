using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces
{
    /// <summary>
    /// What callers of DeletePendingInboxCampaignsAction use of it.
    /// </summary>
    public interface IDeletePendingInboxCampaignsAction : IGuardedDataContextAction<IInboxCampaignsHolder>
    {
    }
}
