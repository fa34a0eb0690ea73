/*
 * Turns a text field's editing start and end callbacks into one FocusChanged event, with true on
 * start and false on end.
 */
namespace FenvaRex.Mobile.iOS.Delegates.TextField
{
    using System;

    using UIKit;

    public class ResponderChangedTextFieldDelegate : UITextFieldDelegate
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
        /// The overload that carries an end reason also reports false, so focus loss is reported
        /// whichever end callback runs.
        /// </summary>
        public override void EditingEnded(UITextField textField, UITextFieldDidEndEditingReason reason)
        {
            this._focusChanged?.Invoke(this, false);
        }
    }
}
