namespace FenvaRex.Mobile.Core.Messenger.Observers.ViewModels
{
    /// <summary>
    /// A running operation as BusyOnLongRunningAsyncOperation keeps it: its group, its id and its publisher's token.
    /// </summary>
    public class RunningAsyncOperationViewModel
    {
        public string GroupId { get; set; }

        public string OperationId { get; set; }

        public object NotifyToken { get; set; }
    }
}
