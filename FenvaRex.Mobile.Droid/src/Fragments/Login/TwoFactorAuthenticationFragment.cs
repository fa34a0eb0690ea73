/*
 * Two-factor login screen where the user picks how a code is sent, enters it and submits it. After
 * the base creates the view, OnCreateView applies styles, theme colors and localized texts, and
 * then binds to the view model. All of these read controls through lookups by id, so they need the
 * inflated view. Choosing a send option runs the request-code command; the typed code goes to
 * TwoFaCode, and the submit button runs the validate command.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Views;
using FenvaRex.Mobile.Droid.UILibrary;
using Google.Android.Material.Button;
using Google.Android.Material.ProgressIndicator;

namespace FenvaRex.Mobile.Droid.Fragments.Login
{
    [CiDetailPresentation(
        typeof(Core.ViewModels.LogIn.InitialLoginViewModel),
        Resource.Id.content,
        AddToBackStack = true
    )]
    [Register("fenvarex.mobile.droid.fragments.TwoFactorAuthenticationFragment")]
    public class TwoFactorAuthenticationFragment : FragmentBase<TwoFactorAuthenticationViewModel>
    {
        protected override int FragmentId => Resource.Layout.two_factor_authentication_fragment;

        private CiTextInput EnterCode => FindViewById<CiTextInput>(Resource.Id.twoFAEnterCode);

        private CiTextView SendOptionLabel => FindViewById<CiTextView>(Resource.Id.sendOptionLabel);

        private MvxSpinner SendOptionDropDown => FindViewById<MvxSpinner>(Resource.Id.sendOptionDropDown);

        private CiButton SubmitCodeButton => FindViewById<CiButton>(Resource.Id.submitCodeButton);
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var fragment = base.OnCreateView(inflater, container, savedInstanceState);
            SetupStyles();
            SetupColors();
            SetupTexts();
            Bind();
            return fragment;
        }
        
        /// <summary>
        /// Reads a color by key from the view model's theme repository and converts it to an
        /// Android color.
        /// </summary>
        protected Android.Graphics.Color GetColor(string colorKey) => ViewModel.ThemeRepository[colorKey].ToAndroidColor();
        
        private void SetupStyles()
        {
            SendOptionLabel.LabelStyle = Core.Enums.UILibrary.Styles.LabelStyle.RegularPrimaryTextCaptionHigh;
            EnterCode.TextInputStyle = Core.Enums.UILibrary.TextInput.TextInputStyle.Underline;
            SubmitCodeButton.ButtonStyle = Core.Enums.UILibrary.Styles.ButtonStyle.Blue;
        }

        private void SetupColors()
        {
            FindViewById<LinearLayout>(Resource.Id.linLayout).SetBackgroundColor(GetColor("backgroundColor"));
            // Gives the drop-down list the same background color as the screen, while the
            // control's tint uses the medium-emphasis text color.
            SendOptionDropDown.SetPopupBackgroundDrawable(new ColorDrawable(GetColor("backgroundColor")));
            SendOptionDropDown.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(GetColor("mediumEmphasisTextColor"));
        }

        private void SetupTexts()
        {
            // Placeholder and title get different localized strings, one for the empty hint and
            // one for the label.
            EnterCode.Placeholder = ViewModel.LocalizationProvider.GetText(
                "TwoFactorAuthenticationViewModelAuthenticationCodeTitle");
            EnterCode.Title = ViewModel.LocalizationProvider.GetText(
                "TwoFactorAuthenticationViewModelAuthenticationCodeLabelTitle");
            SendOptionLabel.Text = ViewModel.LocalizationProvider.GetText(
                "TwoFactorAuthenticationViewModelSelectSendOptionTitle");
            SubmitCodeButton.Text = ViewModel.LocalizationProvider.GetText("TwoFactorAuthenticationViewModelSubmitCode");
        }
        
        private void Bind()
        {
            var set = CreateBindingSet();
            set.Bind(SendOptionDropDown)
                .For(v => v.ItemsSource)
                .To(vm => vm.SendOptions);
            
            set.Bind(SendOptionDropDown)
                .For(v => v.SelectedItem)
                .To(vm => vm.SelectedSendOption);

            // Selecting an option runs RequestTwoFactorCodeCommand, so picking a send option
            // triggers a code request.
            set.Bind(SendOptionDropDown)
                .For(v => v.HandleItemSelected)
                .To(vm => vm.RequestTwoFactorCodeCommand);
            
            // Bound by the property name "Text" rather than by an expression.
            set.Bind(EnterCode)
                .For("Text")
                .To(vm => vm.TwoFaCode);
            set.Bind(SubmitCodeButton).To(vm => vm.ValidateTwoFactorCodeCommand);
            // Apply turns on all the bindings described above; until then none of them are active.
            set.Apply();
        }
    }
}
