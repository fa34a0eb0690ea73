/*
 * Drives a demo screen for snackbars, where each action goes out as a SnackbarMessage on the
 * message bus. The publish command increments a counter and then sends a full snackbar under a
 * shared key. The hide command sends a basic payload under that same key. The two tap commands
 * show an alert carrying the current counter. Because the counter only changes on publish, a tap
 * alert reports the number of the latest published snackbar, not necessarily the one tapped. Two
 * taps after three publishes both report 3.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("Snackbars")]
    public class UILibrarySnackbarsViewModel : ViewModelBase
    {
        public ICiObservableCollection<ISnackbarPayload> Items { get; private set; } = new CiObservableCollection<ISnackbarPayload>();

        public IMvxAsyncCommand SnackbarTappedCommand { get; }

        public IMvxAsyncCommand ActionButtonTappedCommand { get; }

        public IMvxAsyncCommand PublishSnackbarCommand { get; }

        public IMvxAsyncCommand HideSnackbarCommand { get; }

        /// <summary>
        /// Publish and hide both use this key, so the hide message names the same snackbar slot
        /// that publish fills.
        /// </summary>
        private const string UiLibrarySnackbarKey = "UiLibrarySnackbarKey";

        private int _currentIndex;

        public UILibrarySnackbarsViewModel()
        {
            SnackbarTappedCommand = new MvxAsyncCommand(SnackbarTapped);
            ActionButtonTappedCommand = new MvxAsyncCommand(ActionButtonTapped);
            PublishSnackbarCommand = new MvxAsyncCommand(PublishSnackbar);
            // A duration of 1 is sent here, against the 5 used when publishing.
            HideSnackbarCommand = new MvxAsyncCommand(async () => await MessageBus.DefaultPublish(new SnackbarMessage(new BasicSnackbarPayload(UiLibrarySnackbarKey), duration: 1)));
        }

        private async Task ActionButtonTapped()
        {
            await DialogService.ShowAlert(Alert.Create("ACTION TAPPED", integerValue: _currentIndex));
        }

        private async Task SnackbarTapped()
        {
            await DialogService.ShowAlert(Alert.Create("WHOLE SNACKBAR TAPPED", integerValue: _currentIndex));
        }

        private async Task PublishSnackbar()
        {
            // The counter is incremented before the message is built, so the first snackbar
            // carries 1, not 0.
            _currentIndex++;

            // The action button's label pair has an empty key and the text "Close". The body text
            // includes a line-break tag inside the string.
            await MessageBus.DefaultPublish(new SnackbarMessage(new DefaultSnackbarPayload(UiLibrarySnackbarKey, 400, "Popup title, up to 2 line", _currentIndex, true, false, new KeyValuePair<string, string>(string.Empty, "Close"), "BODY TEXT<br /> Some Placeholder text"), 5));
        }
    }
}
