/*
 * Forwards the presentation controller's dismissal callback to a delegate set through a write-only
 * property; nothing is called when it is unset.
 */
namespace FenvaRex.Mobile.iOS.Delegates
{
    using UIKit;

    public class CiUIAdaptivePresentationControllerDelegate : UIAdaptivePresentationControllerDelegate
    {
        private DidDismissDelegate _onDidDismiss;

        public DidDismissDelegate OnDidDismiss
        {
            set => _onDidDismiss = value;
        }

        public override void DidDismiss(UIPresentationController presentationController)
        {
            this._onDidDismiss?.Invoke(presentationController);
        }
    }
}
