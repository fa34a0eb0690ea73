/*
 * Lets taps on empty parts of a view end editing there by placing a full-size button behind all of
 * the view's other subviews.
 */
namespace FenvaRex.Mobile.iOS.Delegates.Gestures
{
    using System;

    using UIKit;

    public class KeyboardCancellingGestureRecognizerDelegate : UIGestureRecognizerDelegate
    {
        /// <summary>
        /// Held weakly, so this delegate does not keep the parent view alive.
        /// </summary>
        private readonly WeakReference<UIView> _parent;

        public KeyboardCancellingGestureRecognizerDelegate(UIView parent)
        {
            this._parent = new WeakReference<UIView>(parent);

            UIButton dismissKeyboardButton = new UIButton(parent.Bounds);
            // Index 0 puts the button behind every existing subview, so it only receives touches
            // that no other subview takes.
            parent.InsertSubview(dismissKeyboardButton, 0);
            dismissKeyboardButton.TouchUpInside += this.ButtonOnTouchUpInside;

            dismissKeyboardButton.TranslatesAutoresizingMaskIntoConstraints = false;
            dismissKeyboardButton.PinAllSides();
            // Fires the handler at once, so the parent ends any editing as soon as this delegate
            // is built.
            dismissKeyboardButton.SendActionForControlEvents(UIControlEvent.TouchUpInside);
        }

        private void ButtonOnTouchUpInside(object sender, EventArgs e)
        {
            this._parent.TryGetTarget(out var view);
            // If the parent has been released, nothing happens.
            view?.EndEditing(true);
        }
    }
}
