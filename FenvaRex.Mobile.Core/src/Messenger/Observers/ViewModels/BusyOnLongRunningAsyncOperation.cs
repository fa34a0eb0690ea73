/*
 * Observes RunningAsyncOperationMessage instances, with private helpers that map a message's
 * identifiers onto a RunningAsyncOperationViewModel.
 */
using FenvaRex.Mobile.Core.Messenger.Observers.Base;

namespace FenvaRex.Mobile.Core.Messenger.Observers.ViewModels
{
    public class BusyOnLongRunningAsyncOperation : MessageObserver<RunningAsyncOperationMessage>
    {
        #region Methods

        private void Add(RunningAsyncOperationMessage message)
        {
            // Copies the group id, operation id and notify token, so the view model carries every
            // identifier the message provides.
            var operation = new RunningAsyncOperationViewModel
                            {
                                GroupId = message.GroupId, OperationId = message.OperationId, NotifyToken = message.NotifyToken
                            };
        }

        private void Remove(RunningAsyncOperationMessage message)
        {
            // Only the group and operation ids are copied here, and the notify token is left
            // unset.
            var operation = new RunningAsyncOperationViewModel
                            {
                                GroupId = message.GroupId, OperationId = message.OperationId
                            };
        }

        private void Update()
        {
        }

        #endregion
    }
}
