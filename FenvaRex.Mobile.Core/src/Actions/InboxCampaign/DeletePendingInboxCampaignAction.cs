/*
 * Marks one inbox campaign as deleted through the Localytics inbox service, then publishes an
 * InboxCampaignDeletedMessage over the MvvmCross messenger so subscribers can drop it. Execute
 * hands the parameter's campaign to the private method, which publishes only after the service
 * reports success.
 */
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
    /// Deletes one inbox campaign and tells an open inbox to drop it.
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

        /// <summary>
        /// The cancellation token is not passed on, so cancelling does not stop a deletion already
        /// under way.
        /// </summary>
        protected override async Task Execute(IInboxCampaignActionParameter parameter, CancellationToken cancellationToken = default)
        {
            await RemoveMessageFromInboxViewModelIfOpen(parameter);
        }

        private async Task RemoveMessageFromInboxViewModelIfOpen(IInboxCampaignActionParameter parameter)
        {
            // The call is awaited before anything is published, so subscribers hear of the
            // deletion only once the service has returned true.
            var deletionConfirmed = await _localyticsInboxService.MarkAsDeleted(parameter.InboxCampaignPO);

            // Without confirmation no message is sent, so the open inbox keeps showing the
            // campaign.
            if (!deletionConfirmed)
            {
                return;
            }

            // The message carries the campaign object itself, and this action as its sender.
            _messenger.Publish(new InboxCampaignDeletedMessage(this, parameter.InboxCampaignPO));
        }
    }
}
