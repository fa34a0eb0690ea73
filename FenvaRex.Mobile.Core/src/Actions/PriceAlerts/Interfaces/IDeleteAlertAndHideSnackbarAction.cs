using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces
{
    /// <summary>
    /// What callers of DeleteAlertAndHideSnackbarAction use of it.
    /// </summary>
    public interface IDeleteAlertAndHideSnackbarAction : IGuardedDataContextAction<IPriceAlertsPO>
    {
        /// <summary>
        /// Takes the alert's row out of the list at once; cleared (undo), the row comes back.
        /// </summary>
        ActionChannel<IPriceAlertPO> HideSnackbarChannel { get; }

        /// <summary>
        /// Deletes the alert: out of the pool and on the server.
        /// </summary>
        ActionChannel<(IPriceAlertPO, CancellationToken)> DeletePriceAlertChannel { get; }

        /// <summary>
        /// Shows the undo snackbar of the pending deletion.
        /// </summary>
        Task OnInvokeAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Deletes the alert on the server and hides the snackbar.
        /// </summary>
        Task Do(int alertId);
    }
}
