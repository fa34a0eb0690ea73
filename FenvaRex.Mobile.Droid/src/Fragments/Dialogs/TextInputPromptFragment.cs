/*
 * Dialog that asks for free text, giving the shared input-prompt base its layout and the edit text
 * inside the plain text input control.
 */
using Android.Runtime;
using Android.Widget;
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Dialogs;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;

namespace FenvaRex.Mobile.Droid.Fragments.Dialogs
{
    [CiDialogPresentation(
        true,
        ActivityHostViewModelType = typeof(Core.ViewModels.ShellViewModel),
        Cancelable = true,
        AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.TextInputPromptFragment")]
    public class TextInputPromptFragment : InputPromptFragmentBase<TextInputPromptViewModel, ITextInputPromptParameter, ITextInputPromptResult>
    {
        protected override int FragmentId => Resource.Layout.text_input_dialog_fragment;

        /// <summary>
        /// Null when the layout has no text input with this id.
        /// </summary>
        protected override EditText EditField => FindViewById<CiTextInput>(Resource.Id.InputField)?.EditText;
    }
}
