using FenvaRex.Mobile.Core.Enums;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Published by the application state watcher at every state change.
    /// </summary>
    public class ApplicationStateMessage : MvxMessage
    {
        public ApplicationStateMessage(object sender, ApplicationState state)
            : base(sender)
        {
            State = state;
        }

        public ApplicationState State { get; }
    }
}
