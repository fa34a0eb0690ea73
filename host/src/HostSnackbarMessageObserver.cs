// Stand-in for the heads' SnackbarMessageObserver (Android's snackbar orchestrator, iOS's snackbar view): the
// console view prints the front snackbar (with its button) and its hiding, and keeps it for a typed tap, button or dismissal.
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;

namespace FenvaRex.Host
{
    public class HostSnackbarMessageObserver : SnackbarMessageObserverBase
    {
        private readonly ConsoleView _view;

        public HostSnackbarMessageObserver(ITaskFactory taskFactory, ConsoleView view) : base(taskFactory)
        {
            _view = view;
        }

        protected override void PlatformShowSnackbar(ISnackbarPayload payload) => _view.ShowSnackbar((_view.Snackbar = payload).ButtonText == null ? payload.Message : $"{payload.Message} [{payload.ButtonText}]");

        protected override void PlatformHideSnackbar() => _view.ShowSnackbar((_view.Snackbar = null)?.Message);
    }
}
