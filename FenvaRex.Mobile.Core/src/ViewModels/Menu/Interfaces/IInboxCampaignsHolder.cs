using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces
{
    /// <summary>
    /// Holds the inbox campaigns on show and those waiting to be deleted.
    /// </summary>
    public interface IInboxCampaignsHolder
    {
        ICiObservableCollection<IInboxCampaignPO> InboxCampaigns { get; }

        ISet<IInboxCampaignPO> InboxCampaignsToBeRemoved { get; }

        ICiInteraction<TaskCompletionSource<bool>> WillRestoreInteraction { get; }
    }
}
