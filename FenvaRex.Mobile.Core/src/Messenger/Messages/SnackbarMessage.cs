/*
 * Either shows a snackbar payload or hides snackbars by key, and ShouldShowSnackbar tells the
 * receiver which. When showing, the id and key are copied from the payload.
 */
using System;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Asks the snackbar observer to show a payload, or to hide snackbars by id or by key.
    /// </summary>
    public class SnackbarMessage : MvxMessage
    {
        /// <summary>
        /// Private, so every instance comes from the duration constructor or one of the two
        /// factories. The duration constructor passes the payload itself as the sender.
        /// </summary>
        private SnackbarMessage(object sender, bool shouldShowSnackbar, ISnackbarPayload snackbarPayload, Guid snackbarId, string snackbarKey)
            : base(sender)
        {
            ShouldShowSnackbar = shouldShowSnackbar;
            SnackbarPayload = snackbarPayload;
            SnackbarId = snackbarId;
            SnackbarKey = snackbarKey;
        }

        /// <summary>
        /// Shows the payload for the given number of seconds.
        /// </summary>
        public SnackbarMessage(ISnackbarPayload snackbarPayload, int duration)
            : this(snackbarPayload, true, snackbarPayload, snackbarPayload.Id, snackbarPayload.Key)
        {
            // Only a concrete SnackbarPayload gets its expiry set, and the payload object itself
            // is changed: a duration of 5 gives an ExpiresIn of five seconds. Other
            // ISnackbarPayload types keep their own expiry.
            if (snackbarPayload is SnackbarPayload payload)
            {
                payload.ExpiresIn = TimeSpan.FromSeconds(duration);
            }
        }

        public bool ShouldShowSnackbar { get; }

        public ISnackbarPayload SnackbarPayload { get; }

        public Guid SnackbarId { get; }

        public string SnackbarKey { get; }

        /// <summary>
        /// Reads Id and Key from the payload, so a null payload throws a NullReferenceException
        /// here.
        /// </summary>
        public static SnackbarMessage ShowSnackbar(object sender, ISnackbarPayload snackbarPayload) =>
            new SnackbarMessage(sender, true, snackbarPayload, snackbarPayload.Id, snackbarPayload.Key);

        /// <summary>
        /// Leaves SnackbarPayload null, so a receiver handling a hide must work from SnackbarKey
        /// alone.
        /// </summary>
        public static SnackbarMessage HideSnackbars(object sender, string snackbarKey) =>
            new SnackbarMessage(sender, false, null, Guid.Empty, snackbarKey);
    }
}
