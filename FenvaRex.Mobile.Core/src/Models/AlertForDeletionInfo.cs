using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;

namespace FenvaRex.Mobile.Core.Models
{
    /// <summary>
    /// The price alert whose deletion is pending while its undo snackbar is shown.
    /// </summary>
    public class AlertForDeletionInfo
    {
        private readonly List<Func<Task>> _rollbackActions = new List<Func<Task>>();
        private readonly List<Func<Task>> _commitActions = new List<Func<Task>>();

        public AlertForDeletionInfo()
        {
        }

        public AlertForDeletionInfo(IPriceAlertItemPO priceAlert)
        {
            AlertId = (priceAlert as IPriceAlertPO)?.AlertId ?? 0;
        }

        public int AlertId { get; set; }

        public void AddAsyncRollbackAction(Func<Task> action) => _rollbackActions.Add(action);

        public void AddCommitAction(Func<Task> action) => _commitActions.Add(action);

        /// <summary>
        /// The undo: the deletion is dropped.
        /// </summary>
        public async Task RollbackAsync()
        {
            foreach (var action in _rollbackActions) await action();
        }

        /// <summary>
        /// No undo came: the deletion goes out.
        /// </summary>
        public async Task CommitAsync()
        {
            foreach (var action in _commitActions) await action();
        }
    }
}
