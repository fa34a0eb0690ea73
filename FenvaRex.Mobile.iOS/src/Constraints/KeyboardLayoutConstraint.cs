/*
 * A layout constraint, creatable from a nib or storyboard, that follows the keyboard. On will-show
 * its Constant becomes the keyboard's end-frame height, and on will-hide it returns to 0. Each
 * change is animated with the keyboard's own duration and curve by laying out the key window. The
 * observers are created in AwakeFromNib and released in Dispose.
 */
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Constraints
{
    [Register("KeyboardLayoutConstraint")]
    public class KeyboardLayoutConstraint : NSLayoutConstraint
    {
        NSObject _willShowObserver;
        NSObject _willHideObserver;

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            _willShowObserver = UIKeyboard.Notifications.ObserveWillShow(WillShow);
            _willHideObserver = UIKeyboard.Notifications.ObserveWillHide(WillHide);
        }

        protected override void Dispose(bool disposing)
        {
            _willShowObserver?.Dispose();
            _willShowObserver = null;
            _willHideObserver?.Dispose();
            _willHideObserver = null;

            base.Dispose(disposing);
        }

        void WillShow(object sender, UIKeyboardEventArgs e)
        {
            if (this?.FirstItem == null)
            {
                return;
            }

            Constant = e.FrameEnd.Height;

            // Shifting the curve 16 bits left moves it into UIViewAnimationOptions' curve bits.
            // For example, curve 2 becomes 2 << 16 = 131072, which is CurveEaseOut, so the layout
            // moves with the keyboard.
            var options = (UIViewAnimationOptions)((int)e.AnimationCurve << 16);

            Animate(e, options);
        }

        void WillHide(object sender, UIKeyboardEventArgs e)
        {
            Constant = 0;

            var options = (UIViewAnimationOptions)((int)e.AnimationCurve << 16);

            Animate(e, options);
        }

        static void Animate(UIKeyboardEventArgs e, UIViewAnimationOptions options)
        {
            UIView.Animate((double)e.AnimationDuration, 0.0, options, () =>
                        {
                            UIApplication.SharedApplication.KeyWindow?.LayoutIfNeeded();
                        }, null);
        }
    }
}
