/*
 * Gesture recognizer that publishes a hide message for the snackbar with its key each time touches
 * begin.
 */
namespace FenvaRex.Mobile.iOS.GestureRecognizers
{
    using FenvaRex.Mobile.Core.Messages;

    using Foundation;

    using MvvmCross;
    using MvvmCross.Plugin.Messenger;

    using UIKit;

    public class TouchSnackbarDismissGestureRecognizer : UIGestureRecognizer
    {
        private readonly IMvxMessenger _messenger;
        private readonly string _key;

        public TouchSnackbarDismissGestureRecognizer(string key)
        {
            this._key = key;
            // The messenger is resolved from the MvvmCross container at construction, so that
            // container must be set up first.
            this._messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        }

        public override void TouchesBegan(NSSet touches, UIEvent evt)
        {
            base.TouchesBegan(touches, evt);

            // Published on every touch start; the recognizer's state is never changed here.
            this._messenger.Publish(new HideSnackbarMessage(this, this._key));
        }
    }
}
