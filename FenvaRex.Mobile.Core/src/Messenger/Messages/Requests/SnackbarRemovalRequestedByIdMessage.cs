using System;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Asks the snackbar host to dismiss the snackbar with the id. Published through MessengerExtensions; <typeparamref name="TSender"/> is the sender's type.
    /// </summary>
    public class SnackbarRemovalRequestedByIdMessage<TSender> : MvxMessage
    {
        public SnackbarRemovalRequestedByIdMessage(TSender sender, Guid id)
            : base(sender)
        {
            TypedSender = sender;
            Id = id;
        }

        public TSender TypedSender { get; }

        public Guid Id { get; }
    }
}
