// Stand-in for the heads' SnackbarMessageObserver (Android's snackbar orchestrator, iOS's snackbar view): the
// console view prints the front snackbar and its hiding.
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

        protected override void PlatformShowSnackbar(ISnackbarPayload payload) => _view.ShowSnackbar(payload.Message);

        protected override void PlatformHideSnackbar() => _view.ShowSnackbar(null);
    }
}
