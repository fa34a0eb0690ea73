/*
 * Dialog that asks for a trade quantity through a decimal input. The shared input-prompt base
 * works with the text field from EditField, and each start turns trailing-zero truncation on or
 * off according to the market held by the view model.
 */
using Android.Runtime;
using FenvaRex.Mobile.Core.ViewModels.Dialogs;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Base;
using SOLRIRO.Watchlists.Application.ViewModels;
using SOLRIRO.Watchlists.Application.Models;
using Android.Widget;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using FenvaRex.Domain.Extensions;

namespace FenvaRex.Mobile.Droid.Fragments.Dialogs
{
    [CiDialogPresentation(
        true,
        ActivityHostViewModelType = typeof(Core.ViewModels.ShellViewModel),
        Cancelable = true,
        AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.QuickTradeQuantityInputPromptFragment")]
    public class QuickTradeQuantityInputPromptFragment : 
        InputPromptFragmentBase<
            QuickTradeInputPromptViewModel,
            IQuickTradeQuantityInputPromptParameter,
            IQuickTradeQuantityInputPromptResult>
    {
        protected override int FragmentId => Resource.Layout.input_prompt_dialog_fragment;

        /// <summary>
        /// Null when the layout has no decimal input with this id.
        /// </summary>
        protected override EditText EditField => FindViewById<CiDecimalTextInput>(Resource.Id.InputField)?.EditText;

        public override void OnStart()
        {
            base.OnStart();

            var itemFieldInput = FindViewById<CiDecimalTextInput>(Resource.Id.InputField);
            itemFieldInput.CanTruncateTrailingZeroes = ViewModel.Market.CanTruncateTrailingZeroes();
        }
    }
}
