using System;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Asks the snackbar host to dismiss every snackbar shown under one of the keys. Published through MessengerExtensions; <typeparamref name="TSender"/> is the sender's type.
    /// </summary>
    public class SnackbarRemovalRequestedByKeysMessage<TSender> : MvxMessage
    {
        public SnackbarRemovalRequestedByKeysMessage(TSender sender, string[] keys)
            : base(sender)
        {
            TypedSender = sender;
            Keys = keys ?? Array.Empty<string>();
        }

        public TSender TypedSender { get; }

        public string[] Keys { get; }
    }
}
