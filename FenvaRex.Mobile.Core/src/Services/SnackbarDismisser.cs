using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Asks the head to dismiss the snackbars a screen shows: all of them, or those its owner left
    /// unhandled.
    /// </summary>
    public class SnackbarDismisser
    {
        /// <summary>
        /// Raised with the owner whose snackbars are to go (null: every snackbar shown).
        /// </summary>
        public event EventHandler<string> DismissRequested;

        public void DimissUnhandledSnackbars(string owner) => DismissRequested?.Invoke(this, owner);

        public void DismissCurrentSnackbars() => DismissRequested?.Invoke(this, null);
    }

    /// <summary>
    /// A screen's busy state, with the dismissal of its current snackbars.
    /// </summary>
    public class ScreenBusyHandler
    {
        private readonly SnackbarDismisser _snackbarDismisser;

        public ScreenBusyHandler(IBusyHandler busyHandler, SnackbarDismisser snackbarDismisser)
        {
            Screen = busyHandler;
            _snackbarDismisser = snackbarDismisser;
        }

        public IBusyHandler Screen { get; }

        public void RequestDismissingCurrentSnackbars() => _snackbarDismisser.DismissCurrentSnackbars();
    }

    /// <summary>
    /// A toast that offered the user to try a failed action again.
    /// </summary>
    public abstract class ToastFacadeBase
    {
        protected abstract Task RetryAsync();

        public void ProcessActionRetry() => _ = RetryAsync();
    }
}
