using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign.Parameters
{
    /// <summary>
    /// The campaign the user deleted and the holder of its list (the restore needs nothing of the
    /// command's execution context).
    /// </summary>
    public class RestoreDeletedInboxCampaignActionParameter
    {
        public RestoreDeletedInboxCampaignActionParameter(IExecutionContext executionContext, IInboxCampaignsHolder inboxCampaignsHolder, IInboxCampaignPO inboxCampaignPO)
        {
            InboxCampaignsHolder = inboxCampaignsHolder;
            InboxCampaignPO = inboxCampaignPO;
        }

        public IInboxCampaignsHolder InboxCampaignsHolder { get; }

        public IInboxCampaignPO InboxCampaignPO { get; }
    }
}
