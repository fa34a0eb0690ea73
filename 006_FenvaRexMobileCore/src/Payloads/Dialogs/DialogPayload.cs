using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Payloads.Dialogs.Interfaces;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Payloads.Dialogs
{
    public class DialogPayload : IDialogPayload
    {
        /// <summary>
        /// Text fields start as string.Empty rather than null, so readers of this payload need no
        /// null check on them; only the two commands start as null.
        /// </summary>
        private DialogStyle dialogStyle = DialogStyle.Default;
        private IMvxCommand primaryActionButtonTappedCommand = null;
        private IMvxCommand secondaryActionButtonTappedCommand = null;
        private string primaryActionButtonTitle = string.Empty;
        private string secondaryActionButtonTitle = string.Empty;
        private string title = string.Empty;
        private string subtitle = string.Empty;
        private string message = string.Empty;
        private string checkboxTitle = string.Empty;
        private string checkboxSubtitle = string.Empty;

        /// <summary>
        /// Every setter has an empty body, so the backing fields keep their initial values:
        /// DialogStyle.Default, null commands and empty strings.
        /// </summary>
        public DialogStyle DialogStyle { [MethodImpl(MethodImplOptions.NoInlining)] set {} }

        public IMvxCommand PrimaryActionButtonTappedCommand { [MethodImpl(MethodImplOptions.NoInlining)] set {} }

        public IMvxCommand SecondaryActionButtonTappedCommand { [MethodImpl(MethodImplOptions.NoInlining)] set {} }

        public string PrimaryActionButtonTitle { [MethodImpl(MethodImplOptions.NoInlining)] set {} }

        public string SecondaryActionButtonTitle { [MethodImpl(MethodImplOptions.NoInlining)] set {} }

        public string Title { [MethodImpl(MethodImplOptions.NoInlining)] set {} }

        public string Subtitle { [MethodImpl(MethodImplOptions.NoInlining)] set {} }

        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] set {} }

        public string CheckboxTitle { [MethodImpl(MethodImplOptions.NoInlining)] set {} }

        public string CheckboxSubtitle { [MethodImpl(MethodImplOptions.NoInlining)] set {} }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DialogPayload() {}
    }
}
