using System;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Asks the snackbar host to dismiss the snackbar shown under the key. Published through MessengerExtensions; <typeparamref name="TSender"/> is the sender's type.
    /// </summary>
    public class SnackbarRemovalRequestedByKeyMessage<TSender> : MvxMessage
    {
        public SnackbarRemovalRequestedByKeyMessage(TSender sender, string key)
            : base(sender)
        {
            TypedSender = sender;
            Key = key;
        }

        public TSender TypedSender { get; }

        public string Key { get; }
    }
}
