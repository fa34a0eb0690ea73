using System;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Asks the snackbar host to show the payload. Published through MessengerExtensions; <typeparamref name="TSender"/> is the sender's type.
    /// </summary>
    public class SnackbarDisplayRequestedMessage<TSender> : MvxMessage
    {
        public SnackbarDisplayRequestedMessage(TSender sender, ISnackbarPayload snackbarPayload)
            : base(sender)
        {
            TypedSender = sender;
            SnackbarPayload = snackbarPayload;
        }

        public TSender TypedSender { get; }

        public ISnackbarPayload SnackbarPayload { get; }
    }
}
