/*
 * Handles a user's delete of an inbox campaign held by a campaigns holder. A run first awaits the
 * restore-deleted-campaign action with the execution context, the holder and the chosen campaign,
 * then runs the delete-pending-campaigns action through ExecuteGuarded. When the holder is
 * attached as data context, it is also attached to the delete-pending action's own execution
 * context, so that action can reach it. Failures in either step are reported to the exception
 * guard rather than rethrown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Parameters;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.InboxCampaign
{
    public class DeleteInboxCampaignCommandBuilder : AsyncGuardedDataContextCommandBuilder<IInboxCampaignsHolder, IInboxCampaignPO>, IDeleteInboxCampaignCommandBuilder
    {
        /// <summary>
        /// The holder attachment below targets this action's execution context, not the command's.
        /// </summary>
        private readonly IDeletePendingInboxCampaignsAction _deletePendingInboxCampaignsAction;
        private readonly IRestoreDeletedInboxCampaignAction _restoreDeletedInboxCampaignAction;
        private readonly IDeletePendingInboxCampaignAction _deletePendingInboxCampaignAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeleteInboxCampaignCommandBuilder(
            IDeletePendingInboxCampaignsAction deletePendingInboxCampaignsAction,
            IRestoreDeletedInboxCampaignAction restoreDeletedInboxCampaignAction,
            IDeletePendingInboxCampaignAction deletePendingInboxCampaignAction)
        {
            _deletePendingInboxCampaignsAction = deletePendingInboxCampaignsAction;
            _restoreDeletedInboxCampaignAction = restoreDeletedInboxCampaignAction;
            _deletePendingInboxCampaignAction = deletePendingInboxCampaignAction;
        }

        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(IInboxCampaignPO parameter, CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited in full before pending deletes run, so the two actions never overlap.
                await _restoreDeletedInboxCampaignAction.DoRestoreDeletedCampaignAction(new RestoreDeletedInboxCampaignActionParameter(ExecutionContext, DataContext, parameter));
                await _deletePendingInboxCampaignsAction.ExecuteGuarded();
            }
            catch (Exception e)
            {
                // If ExceptionGuard is null, the exception is dropped without being reported.
                ExceptionGuard?.Report(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // Only the user (a button press or a swipe) may trigger a delete. Any other source throws
            // as soon as it is attached, long before the command can run.
            switch (actionSource)
            {
                case ActionSource.UserInteraction:
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"No logic is implemented for {nameof(ActionSource)} {actionSource}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(IInboxCampaignsHolder dataContext)
        {
            // Stored under the DataContext key; if the action has no execution context, the
            // null-conditional call skips and nothing is attached.
            _deletePendingInboxCampaignsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, dataContext);
        }

        /// <summary>
        /// Empty override of the base Finally hook; it calls no base implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Finally()
        {
        }
    }
}
