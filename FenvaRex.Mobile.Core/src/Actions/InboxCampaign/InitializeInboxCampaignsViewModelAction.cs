/*
 * Reloads the inbox list on the campaigns view model from the inbox service, dropping campaigns
 * whose state is Deleted.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign
{
    /// <summary>
    /// Fills the inbox screen with the user's campaigns that are not deleted.
    /// </summary>
    public class InitializeInboxCampaignsViewModelAction : GuardedDataContextAction<IInboxCampaignsViewModel>, IInitializeInboxCampaignsViewModelAction
    {
        private readonly ILocalyticsInboxService _localyticsInboxService;

        public InitializeInboxCampaignsViewModelAction(ILocalyticsInboxService localyticsInboxService)
        {
            _localyticsInboxService = localyticsInboxService;
        }

        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // Fetched before clearing, so the old list stays in place during the await.
            var inboxCampaigns = await _localyticsInboxService.FetchAll();

            // Clearing and then adding replaces the contents in the same collection instance; a
            // failed fetch never reaches this line, so the old list remains.
            DataContext.InboxCampaigns.Clear();
            foreach (var inboxCampaign in inboxCampaigns.Where(c => c.State != InboxCampaignState.Deleted))
                DataContext.InboxCampaigns.Add(inboxCampaign);
        }
    }
}
