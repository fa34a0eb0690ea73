/*
 * Android snackbar observer: showing and hiding are forwarded to the static SnackbarOrchestrator.
 * Each time any activity reaches the Started state, the base class's OnContainerChanged is called.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Mobile.Droid.Orchestrators;
using Microsoft.Maui.ApplicationModel;

namespace FenvaRex.Mobile.Droid.Messenger.Observers;

public class SnackbarMessageObserver : SnackbarMessageObserverBase
{
    /// <summary>
    /// This subscribes to a static event, so the handler keeps this instance reachable until
    /// Dispose removes it.
    /// </summary>
    public SnackbarMessageObserver(ITaskFactory taskFactory) : base(taskFactory)
        => Platform.ActivityStateChanged += OnActivityStateChanged;

    public override void Dispose()
    {
        base.Dispose();

        if (Platform.CurrentActivity is not null)
            Platform.ActivityStateChanged -= OnActivityStateChanged;
    }

    protected override void PlatformShowSnackbar(ISnackbarPayload payload) => SnackbarOrchestrator.ShowSnackbar(payload);

    protected override void PlatformHideSnackbar() => SnackbarOrchestrator.HideSnackbar();

    private void OnActivityStateChanged(object sender, ActivityStateChangedEventArgs e)
    {
        // Only the Started state triggers the container notification; every other state change is
        // ignored.
        if (e.State == ActivityState.Started)
            OnContainerChanged();
    }
}
