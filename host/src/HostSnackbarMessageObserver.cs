// Stand-in for the heads' SnackbarMessageObserver (Android's snackbar orchestrator, iOS's snackbar view): the
// console view prints the front snackbar (with its button) and its hiding, and keeps it for a typed tap, button or dismissal.
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Host
{
    public class HostSnackbarMessageObserver : SnackbarMessageObserverBase
    {
        /// <summary>How long a snackbar asked for with no time of its own shows (as the UI library's popup snackbar) before it expires.</summary>
        private const int DisplaySeconds = 5;

        private readonly ConsoleView _view;

        public HostSnackbarMessageObserver(ITaskFactory taskFactory, ConsoleView view, IMvxMessenger messenger) : base(taskFactory)
        {
            _view = view;
            // The Core's requests to show or take away a snackbar, sent with their sender's type, become the snackbar's own messages.
            messenger.Subscribe<MvxMessage>(message => Request(messenger, message), MvxReference.Strong);
        }

        private static void Request(IMvxMessenger messenger, MvxMessage message)
        {
            var request = message.GetType() is { IsGenericType: true } type ? type.GetGenericTypeDefinition() : null;
            if (request == typeof(SnackbarDisplayRequestedMessage<>) && ((dynamic)message).SnackbarPayload is ISnackbarPayload payload)
                messenger.Publish(payload.ExpiresIn == null ? new SnackbarMessage(payload, DisplaySeconds) : SnackbarMessage.ShowSnackbar(message.Sender, payload));
            else if (request == typeof(SnackbarRemovalRequestedByKeyMessage<>))
                messenger.Publish(SnackbarMessage.HideSnackbars(message.Sender, ((dynamic)message).Key));
            else if (request == typeof(SnackbarRemovalRequestedByKeysMessage<>))
                foreach (string key in ((dynamic)message).Keys)
                    messenger.Publish(SnackbarMessage.HideSnackbars(message.Sender, key));
        }

        protected override void PlatformShowSnackbar(ISnackbarPayload payload) => _view.ShowSnackbar((_view.Snackbar = payload).ButtonText == null ? payload.Message : $"{payload.Message} [{payload.ButtonText}]");

        protected override void PlatformHideSnackbar() => _view.ShowSnackbar((_view.Snackbar = null)?.Message);
    }
}
