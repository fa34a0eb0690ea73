using System;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// A long-running action started; the busy handler of the given type shows the busy state. Published through MessengerExtensions; <typeparamref name="TSender"/> is the sender's type.
    /// </summary>
    public class BusyActionStartedMessage<TSender> : MvxMessage
    {
        public BusyActionStartedMessage(TSender sender, Type busyHandlerType)
            : base(sender)
        {
            TypedSender = sender;
            BusyHandlerType = busyHandlerType;
        }

        public TSender TypedSender { get; }

        public Type BusyHandlerType { get; }
    }
}
