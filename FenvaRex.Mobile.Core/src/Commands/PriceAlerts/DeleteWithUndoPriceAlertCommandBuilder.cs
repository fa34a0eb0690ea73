/*
 * Starts an undoable deletion of a price alert row. It records the row in an AlertForDeletionInfo
 * held on the alerts list, places the row on the hide-snackbar channel and registers two callbacks
 * on that info. The rollback clears the hide channel, and the commit places the row and this
 * execution's token on the delete channel. The alert is only deleted when the commit callback
 * runs; this command itself stores nothing. It then starts the action's invocation without waiting
 * for it.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using Anotar.NLog;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts
{
    public class DeleteWithUndoPriceAlertCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPriceAlertsPO, IPriceAlertItemPO>, IDeleteWithUndoPriceAlertCommandBuilder
    {
        /// <summary>
        /// One action exposes both channels used here: hiding the undo snackbar and deleting the
        /// alert.
        /// </summary>
        private readonly IDeleteAlertAndHideSnackbarAction _deleteAlertAndHideSnackbarAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeleteWithUndoPriceAlertCommandBuilder(IDeleteAlertAndHideSnackbarAction deleteAlertAndHideSnackbarAction)
        {
            _deleteAlertAndHideSnackbarAction = deleteAlertAndHideSnackbarAction;
        }

        /// <summary>
        /// Starts as an empty info and is replaced on each execution, so only the latest row's
        /// callbacks are held here.
        /// </summary>
        private AlertForDeletionInfo Info { set; get; } = new AlertForDeletionInfo();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(IPriceAlertsPO dataContext)
        {
            // Lets the action read the alerts list through its own execution context.
            _deleteAlertAndHideSnackbarAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, dataContext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(IPriceAlertItemPO? parameter, CancellationToken cancellationToken = default)
        {
            // A null row is logged as an error and nothing is marked, hidden or deleted.
            if (parameter == null)
            {
                LogTo.Error($"{nameof(DeleteWithUndoPriceAlertCommandBuilder)}.{nameof(ExecuteCommandAction)} was called with parameter being equal to null");

                return;
            }
            
            Info = new AlertForDeletionInfo(parameter);

            // The row handed to both channels; the list shows the pending deletion through Info.
            IPriceAlertPO priceAlertPO = (IPriceAlertPO)parameter;
            // Set before the channel and callbacks are wired, so the list sees the pending row at
            // once.
            DataContext.AlertForDeletionInfo = Info;

            // Awaited before the callbacks are added, so a failure here leaves the info set but
            // with no rollback or commit.
            await _deleteAlertAndHideSnackbarAction.HideSnackbarChannel.PlaceAction(priceAlertPO);
            // Undoing the deletion only clears the hide channel; the delete channel is untouched
            // because nothing was placed on it yet.
            Info.AddAsyncRollbackAction(async () =>
            {
                LogTo.Debug($"Hide on {priceAlertPO.AlertId}");
                await _deleteAlertAndHideSnackbarAction.HideSnackbarChannel.TryClearAction();
            });

            // The closure keeps this execution's token, so a later commit is sent with the token
            // of the tap that started it.
            Info.AddCommitAction(async () =>
            {
                LogTo.Debug($"Commit on {priceAlertPO.AlertId}");

                await _deleteAlertAndHideSnackbarAction.DeletePriceAlertChannel.PlaceAction((priceAlertPO, cancellationToken));
            });

            // The returned task is discarded, so the command completes without waiting for the
            // action.
            _ = _deleteAlertAndHideSnackbarAction.OnInvokeAsync(cancellationToken);
        }
    }
}
