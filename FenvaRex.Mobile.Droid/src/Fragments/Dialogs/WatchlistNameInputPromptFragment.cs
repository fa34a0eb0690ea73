/*
 * Shows a dialog that asks for a watchlist name, with a title, one text input, and cancel and
 * submit buttons. The title, input placeholder and submit label come from the view model's
 * InputPromptParameters. The entered text is bound to WatchlistName, validation text to
 * ErrorMessage, and the buttons to CancelCommand and SubmitCommand. View references are properties
 * that call FindViewById on every access rather than cached fields, so they work only once the
 * layout exists.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Enums.UILibrary.TextInput;
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using SOLRIRO.Watchlists.Application.Models;
using SOLRIRO.Watchlists.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Dialogs;

[CiDialogPresentation(Cancelable = true, AddToBackStack = true, ActivityHostViewModelType = typeof(ShellViewModel))]
public class WatchlistNameInputPromptFragment : InputPromptFragmentBase<WatchlistNameInputPromptViewModel, IWatchlistNameInputPromptParameter, IWatchlistNameInputPromptResult>
{
    protected override int FragmentId => Resource.Layout.fragment_pc_watchlist_name_input_prompt;
    /// <summary>
    /// Points at the inner EditText of the WatchlistNameEntry input; the null-conditional access
    /// yields null when that input is not found.
    /// </summary>
    protected override EditText EditField => FindViewById<CiTextInput>(Resource.Id.WatchlistNameEntry)?.EditText;
    private RelativeLayout DialogPopupLayout => FindViewById<RelativeLayout>(Resource.Id.dialog_popup_layout);
    private CiTextView WatchlistNameInputDialogTitleLabel => FindViewById<CiTextView>(Resource.Id.WatchlistNameInputDialogTitleLabel);
    private View TitleSeparator => FindViewById<View>(Resource.Id.TitleSeparator);
    private CiTextInput WatchlistNameEntry => FindViewById<CiTextInput>(Resource.Id.WatchlistNameEntry);
    private CiButton CancelButton => FindViewById<CiButton>(Resource.Id.CancelButton);
    private CiButton SubmitButton => FindViewById<CiButton>(Resource.Id.SubmitButton);

    protected override void Bind()
    {
        base.Bind();

        // This fragment builds its own binding set, so the Apply call at the end is what makes
        // these bindings take effect.
        var set = CreateBindingSet();

        set.Bind(WatchlistNameInputDialogTitleLabel)
           .For(v => v.Text)
           .To(vm => vm.InputPromptParameters.Title);

        set.Bind(WatchlistNameEntry)
           .For(v => v.Title)
           .To(vm => vm.InputPromptParameters.Placeholder);

        // Text is bound on the inner EditText, while the title and error bindings target the
        // surrounding CiTextInput.
        set.Bind(EditField)
           .For(v => v.Text)
           .To(vm => vm.WatchlistName);

        set.Bind(WatchlistNameEntry)
           .For(v => v.Error)
           .To(vm => vm.ErrorMessage);

        // No For is given, so each button's default binding property carries its command.
        set.Bind(CancelButton)
           .To(vm => vm.CancelCommand);

        set.Bind(SubmitButton)
           .To(vm => vm.SubmitCommand);

        set.Apply();
    }

    protected override void SetupTexts()
    {
        base.SetupTexts();

        // The submit label is supplied by the caller's parameters, while Cancel is always the
        // localized string under the key Cancel.
        SubmitButton.Text      = ViewModel.InputPromptParameters.ButtonTitle;
        CancelButton.Text      = ViewModel.LocalizationProvider["Cancel"];
    }

    protected override void SetupStyles()
    {
        base.SetupStyles();

        WatchlistNameEntry.TextInputStyle = TextInputStyle.TextField;
        // Caps the entered watchlist name at 100 characters.
        WatchlistNameEntry.MaxLength = 100;

        CancelButton.ButtonStyle = ButtonStyle.SmallSecondaryOutline;
        SubmitButton.ButtonStyle = ButtonStyle.SmallTertiaryOutline;

        DialogPopupLayout.SetBackgroundColor("primaryBackgroundColor");
        TitleSeparator.SetBackgroundColor("underlineColor");
    }
}
