using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Parameters.Interfaces;
using FenvaRex.Mobile.Core.Messaging.InboxCampaigns;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign
{
    /// <summary>
    /// Deletes one inbox campaign and tells an open inbox to drop it by index.
    /// </summary>
    public class DeletePendingInboxCampaignAction : GuardedDataContextAction<IInboxCampaignsHolder, IInboxCampaignActionParameter>,
                                                     IDeletePendingInboxCampaignAction
    {
        private readonly IMvxMessenger _messenger;
        private readonly ILocalyticsInboxService _localyticsInboxService;

        public DeletePendingInboxCampaignAction(IMvxMessenger messenger,
                                                ILocalyticsInboxService localyticsInboxService)
        {
            _messenger = messenger;
            _localyticsInboxService = localyticsInboxService;
        }

        protected override async Task DoWithDataAndDataContext(IInboxCampaignActionParameter parameter, CancellationToken cancellationToken)
        {
            await _localyticsInboxService.DeleteInboxMessageById(parameter.Id);

            // Runs after the delete request so the deletion can be confirmed before the UI is
            // told.
            await RemoveMessageFromInboxViewModelIfOpen(parameter);
        }

        private async Task RemoveMessageFromInboxViewModelIfOpen(IInboxCampaignActionParameter parameter)
        {
            var deletionConfirmed = await _localyticsInboxService.PendingMessageDeletionCompleted(parameter.Id);

            // Without confirmation no message is sent, so the open inbox keeps showing the
            // campaign.
            if (!deletionConfirmed)
            {
                return;
            }

            // Published on the main thread because the message carries an index for removing a row
            // from a list on screen.
            _messenger.PublishOnMainThread(new InboxCampaignDeletedMessage(this, parameter.MessageIndex));
        }
    }
}
