using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign.Parameters
{
    /// <summary>
    /// The campaign the user deleted, the holder of its list and the command's execution context.
    /// </summary>
    public class RestoreDeletedInboxCampaignActionParameter
    {
        public RestoreDeletedInboxCampaignActionParameter(IExecutionContext executionContext, IInboxCampaignsHolder inboxCampaignsHolder, IInboxCampaignPO inboxCampaignPO)
        {
            ExecutionContext = executionContext;
            InboxCampaignsHolder = inboxCampaignsHolder;
            InboxCampaignPO = inboxCampaignPO;
        }

        public IExecutionContext ExecutionContext { get; }

        public IInboxCampaignsHolder InboxCampaignsHolder { get; }

        public IInboxCampaignPO InboxCampaignPO { get; }
    }
}
