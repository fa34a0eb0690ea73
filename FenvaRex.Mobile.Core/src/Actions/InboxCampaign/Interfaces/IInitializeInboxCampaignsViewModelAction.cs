using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces
{
    /// <summary>
    /// What callers of InitializeInboxCampaignsViewModelAction use of it.
    /// </summary>
    public interface IInitializeInboxCampaignsViewModelAction : IGuardedDataContextAction<IInboxCampaignsViewModel>
    {
    }
}
