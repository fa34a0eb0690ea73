/*
 * Text field delegate that relays the start and end of editing as events. When editing starts on a
 * field that is not read-only, it also runs an optional command.
 */
using System;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.TextInputs
{
    public class CiTextInputDelegateBase : UITextFieldDelegate
    {
        private bool _isReadOnly;
        private IMvxCommand _clickCommand;
        private UITextFieldChange _shouldChangeCharactersHandler;

        public event EventHandler EditingDidEnd;
        public event EventHandler EditingDidBegin;

        public bool IsReadOnly
        {
            set { _isReadOnly = value; }
        }

        public IMvxCommand ClickCommand
        {
            set { _clickCommand = value; }
        }

        public UITextFieldChange ShouldChangeCharactersHandler
        {
            set { _shouldChangeCharactersHandler = value; }
        }

        public override void EditingStarted (UITextField textField)
        {
            // Raised with a null sender, so subscribers cannot tell from it which field started
            // editing.
            EditingDidBegin?.Invoke(null, EventArgs.Empty);

            //The command will fire then the textview being read-only will lose the ability to be typed in 
            if (_isReadOnly == false)
            {
                _clickCommand?.Execute();
            }
        }

        public override void EditingEnded (UITextField textField)
        {
            
        }

        public override void EditingEnded (UITextField textField, UITextFieldDidEndEditingReason reason)
        {
            // Raises EditingDidEnd unless the field ended by committing non-empty text. A
            // committed end with "abc" raises nothing, while a committed end with an empty field,
            // or an end for any other reason, raises it.
            if (!(reason == UITextFieldDidEndEditingReason.Committed && textField.Text != string.Empty))
            {
                EditingDidEnd?.Invoke(null, EventArgs.Empty);
            }
        }
    }
}
