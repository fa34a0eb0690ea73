/*
 * Replaces a text field's text while keeping the caret at the same distance from the end of the
 * text.
 */
using System;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class UITextFieldExtensions
    {
        public static void ChangeTextFieldTextValue(this UITextField textField, string formatted, bool decrementCaretPosition = false)
        {
            // The caret position is measured from the end before the text is replaced. If
            // formatting inserts characters before the caret, for example "1234" becoming "1,234",
            // a caret at the end stays at the end.
            var position = textField.GetCaretPositionFromEnd();

            textField.Text = formatted;

            if (textField.CanMoveCaret())
            {
                // With decrementCaretPosition set, the caret moves one place further from the end,
                // but never below zero.
                position = decrementCaretPosition ? Math.Max(position - 1, 0) : position;
                textField.SetCaretPositionFromEnd(position);
            }
        }
    }
}
