/*
 * Marks the inbox campaign given as the command parameter as read through the inbox service; it
 * needs no view model as data context.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.InboxCampaign
{
    public class MarkAsReadCommandBuilder : AsyncGuardedCommandBuilder<IInboxCampaignPO>, IMarkAsReadCommandBuilder
    {
        private readonly ILocalyticsInboxService _localyticsInboxService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarkAsReadCommandBuilder(
            ILocalyticsInboxService localyticsInboxService)
        {
            _localyticsInboxService = localyticsInboxService;
        }

        /// <summary>
        /// False, unlike the delete and feedback commands, so the base class does not treat marking
        /// as read as a long operation.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(IInboxCampaignPO parameter, CancellationToken cancellationToken = default)
        {
            // Without a campaign there is nothing the service can address, so the command silently
            // does nothing.
            if (parameter == null)
            {
                return;
            }

            // The campaign object itself is handed to the service, which performs the marking.
            await _localyticsInboxService.MarkAsRead(parameter);
        }
    }
}
