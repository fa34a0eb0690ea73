/*
 * Search text field delegate that raises FocusChanged with true when editing begins and false when
 * it ends.
 */
namespace FenvaRex.Mobile.iOS.Delegates.TextFields
{
    using System;

    using UIKit;

    public class FenvaRexSearchTextFieldDelegate : UITextFieldDelegate
    {
        private EventHandler<bool> _focusChanged;

        public event EventHandler<bool> FocusChanged
        {
            add => this._focusChanged += value;
            remove => this._focusChanged -= value;
        }

        public override void EditingStarted(UITextField textField)
        {
            this._focusChanged?.Invoke(this, true);
        }

        public override void EditingEnded(UITextField textField)
        {
            this._focusChanged?.Invoke(this, false);
        }

        /// <summary>
        /// The end reason is ignored; this reports the same false as the plain end callback.
        /// </summary>
        public override void EditingEnded(UITextField textField, UITextFieldDidEndEditingReason reason)
        {
            this._focusChanged?.Invoke(this, false);
        }
    }
}
