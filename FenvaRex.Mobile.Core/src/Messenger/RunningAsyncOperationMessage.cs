using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Tells of a long-running operation: its group and its own id pick it out, and the token is the one its
    /// publisher is told back through.
    /// </summary>
    public class RunningAsyncOperationMessage : MvxMessage
    {
        public RunningAsyncOperationMessage(object sender) : base(sender)
        {
        }

        public string GroupId { get; init; }

        public string OperationId { get; init; }

        public object NotifyToken { get; init; }
    }
}
