using System;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// A long-running action ended; the busy handler of the given type hides the busy state. Published through MessengerExtensions; <typeparamref name="TSender"/> is the sender's type.
    /// </summary>
    public class BusyActionStoppedMessage<TSender> : MvxMessage
    {
        public BusyActionStoppedMessage(TSender sender, Type busyHandlerType)
            : base(sender)
        {
            TypedSender = sender;
            BusyHandlerType = busyHandlerType;
        }

        public TSender TypedSender { get; }

        public Type BusyHandlerType { get; }
    }
}
