/*
 * Walks the campaigns that the data context has queued for removal and asks the Localytics inbox
 * service to mark each one as deleted. For each campaign the service reports as done, it publishes
 * an InboxCampaignDeletedMessage through the MvvmCross messenger.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Messaging.InboxCampaigns;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign
{
    /// <summary>
    /// Deletes every campaign the data context holds for removal, one after another.
    /// </summary>
    public class DeletePendingInboxCampaignsAction : GuardedDataContextAction<IInboxCampaignsHolder>, IDeletePendingInboxCampaignsAction
    {
        private readonly ILocalyticsInboxService _localyticsInboxService;
        private readonly IMvxMessenger _messenger;

        public DeletePendingInboxCampaignsAction(ILocalyticsInboxService localyticsInboxService,
                                                 IMvxMessenger messenger)
        {
            _localyticsInboxService = localyticsInboxService;
            _messenger = messenger;
        }

        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // Each deletion is awaited before the next begins. An exception from the service ends
            // the loop, so later campaigns in the list are not attempted.
            foreach (var inboxCampaign in DataContext.InboxCampaignsToBeRemoved)
            {
                await DeleteInboxCampaignFromLocalytics(inboxCampaign);
            }
        }

        private async Task DeleteInboxCampaignFromLocalytics(IInboxCampaignPO inboxCampaign)
        {
            var deletionCompleted = await _localyticsInboxService.MarkAsDeleted(inboxCampaign);

            // A false result sends no message, so subscribers only hear about campaigns the
            // service confirmed.
            if (deletionCompleted)
            {
                _messenger.Publish(new InboxCampaignDeletedMessage(this, inboxCampaign));
            }
        }
    }
}
