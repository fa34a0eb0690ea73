/*
 * A nib-loaded host view that holds one CiSnackbar and the constraint for its bottom offset. Its
 * setters forward the payload, the visibility and the bottom margin to those two outlets.
 * Assigning the payload sets it as the snackbar's data context, which drives that view's bindings
 * and layout. Removing the container from its superview disposes both outlets before the view is
 * detached.
 */
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Snackbars;
using Foundation;
using System;
using System.ComponentModel;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register("CiSnackbarContainer"), DesignTimeVisible(true)]
    public class CiSnackbarContainer : UIView
    {
        public static readonly UINib Nib = UINib.FromName("CiSnackbarContainer", NSBundle.MainBundle);
        public static readonly NSString Key = new NSString("CiSnackbarContainer");

        [Outlet]
        private CiSnackbar Snackbar { get; set; }

        [Outlet]
        private NSLayoutConstraint SnackbarBottomConstraint { get; set; }

        public ISnackbarPayload SnackbarPayload
        {
            // Becomes the snackbar's DataContext, so its bindings lay out the message, icon and
            // button from this payload.
            set => Snackbar.DataContext = value;
        }

        public bool SnackbarHidden
        {
            // Hides only the inner snackbar, not the container.
            set => Snackbar.Hidden = value;
        }

        public nfloat SnackbarBottomMargin
        {
            set => SnackbarBottomConstraint.Constant = value;
        }

        [Export("initWithFrame:")]
        public CiSnackbarContainer(CoreGraphics.CGRect bounds) : base(bounds)
        {
            Initialize();
        }

        [Export("initWithCoder:")]
        public CiSnackbarContainer(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        public override void RemoveFromSuperview()
        {
            // Disposal happens before the base removal, so each removal releases the snackbar and
            // its constraint along with detaching the view.
            SnackbarBottomConstraint?.Dispose();
            Snackbar?.Dispose();

            base.RemoveFromSuperview();
        }

        private void Initialize()
        {
            XibLoad();
        }

        private void XibLoad()
        {
            // The nib's first top-level view is sized to this container's bounds and made clear,
            // and instantiating it with this view as owner connects the outlets.
            var view = Nib.Instantiate(this, null)[0] as UIView;
            view.Frame = this.Bounds;
            view.BackgroundColor = UIColor.Clear;
            AddSubview(view);
        }

        private void ReleaseDesignerOutlets()
        {
            Snackbar?.Dispose();
            Snackbar = null;

            SnackbarBottomConstraint?.Dispose();
            SnackbarBottomConstraint = null;
        }
    }
}
