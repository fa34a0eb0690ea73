/*
 * Shortcut extensions that publish snackbar and busy-indicator messages on an MvvmCross messenger,
 * each wrapping the sender and its arguments in one message type.
 */
using FenvaRex.Mobile.Core.Messenger.Messages;
using System;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions.MessengerExtensions
{
    public static class MessengerExtensions
    {
        /// <summary>
        /// These overloads dismiss a snackbar by a single key, by id, or by several keys.
        /// </summary>
        public static void RequestDismissingSnackbar<T>(this IMvxMessenger messenger, T sender, string key) =>
            messenger.Publish(new SnackbarRemovalRequestedByKeyMessage<T>(sender, key));

        public static void RequestDismissingSnackbar<T>(this IMvxMessenger messenger, T sender, Guid id) =>
            messenger.Publish(new SnackbarRemovalRequestedByIdMessage<T>(sender, id));

        /// <summary>
        /// Because of params, a call with no keys still publishes a message, holding an empty
        /// array.
        /// </summary>
        public static void RequestDismissingSnackbar<T>(this IMvxMessenger messenger, T sender,
            params string[] keys) =>
            messenger.Publish(new SnackbarRemovalRequestedByKeysMessage<T>(sender, keys));

        public static void RequestDisplayingSnackbar<T>(this IMvxMessenger messenger, T sender,
            ISnackbarPayload snackbarPayload) =>
            messenger.Publish(new SnackbarDisplayRequestedMessage<T>(sender, snackbarPayload));

        /// <summary>
        /// Start and stop are separate messages that carry the busy handler type, so a stop names
        /// the same type as the matching start.
        /// </summary>
        public static void StartLongRunningAction<T>(this IMvxMessenger messenger, T sender, Type busyHandlerType) =>
            messenger.Publish(new BusyActionStartedMessage<T>(sender, busyHandlerType));

        public static void StopLongRunningAction<T>(this IMvxMessenger messenger, T sender, Type busyHandlerType) =>
            messenger.Publish(new BusyActionStoppedMessage<T>(sender, busyHandlerType));
    }
}
