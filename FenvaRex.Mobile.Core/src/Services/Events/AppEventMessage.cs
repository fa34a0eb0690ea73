using System;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Services.Events
{
    /// <summary>
    /// An app event raised by an action, handed to its listeners through the messenger.
    /// </summary>
    public class AppEventMessage : MvxMessage
    {
        public AppEventMessage(object sender, EventArgs args) : base(sender)
        {
            Args = args;
        }

        public EventArgs Args { get; }
    }
}
