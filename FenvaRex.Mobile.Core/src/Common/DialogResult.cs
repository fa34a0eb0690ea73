/*
 * Immutable holder for a DialogOption and a checkbox flag. Both are fixed at construction, and the
 * flag is false unless the caller passes true.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Common
{
    public class DialogResult : IDialogResult
    {
        private readonly DialogOption _option;
        private readonly bool _isCheckboxChecked;


        public DialogResult(DialogOption option, bool isCheckboxChecked = false)
        {
            _option = option;
            _isCheckboxChecked = isCheckboxChecked;
        }


        public DialogOption Option => _option;
        public bool IsCheckboxChecked => _isCheckboxChecked;
    }
}
