/*
 * Supplies the UIKit side of snackbar messaging by overriding the base observer's platform show
 * and hide steps and its Dispose. It also keeps a private handler for changes of the root view
 * controller.
 */
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.iOS.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary.Containers;
using UIKit;

namespace FenvaRex.Mobile.iOS.Messenger.Observers
{
    public class SnackbarMessageObserver : SnackbarMessageObserverBase
    {
        public override void Dispose()
        {
        }

        protected override void PlatformShowSnackbar(ISnackbarPayload payload)
        {
        }

        protected override void PlatformHideSnackbar()
        {
        }

        void OnRootViewControllerChanged()
        {
        }
    }
}
