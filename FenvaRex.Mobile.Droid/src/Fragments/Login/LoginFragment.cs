/*
 * Drives the login screen, which shows either a username form or a phone-number form and switches
 * between them with two round buttons and a selector bar that slides under the chosen one. Form
 * fields, the remember-me switch and the action buttons are bound to LoginViewModel in Bind. The
 * switch between forms is handled by click handlers that also set ViewModel.LoginIdentifier.
 * ShowLoginByPhoneNumber, fed from the view model's AllowLoginByPhoneNumber, decides whether that
 * switch is offered at all. Click handlers, the shake listener and the soft-input mode are set up
 * in OnResume and undone in OnPause, so they act only while the screen is resumed.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Transitions;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Abstractions;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Login;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Login.Abstractions;
using FenvaRex.Mobile.Droid.Services;
using FenvaRex.Mobile.Droid.Services.UI.Interfaces;
using FenvaRex.Mobile.Droid.Views;
using FenvaRex.Mobile.Droid.Views.Login;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.Helpers;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross;
using Spotlight;
using Android.Content;

namespace FenvaRex.Mobile.Droid.Fragments.Login
{
    /// <summary>
    /// Shares the login_holder container and InitialLoginViewModel with RegulatoryMessageFragment,
    /// but sets AddToBackStack to true where that fragment uses false.
    /// </summary>
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.login_holder, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.LoginFragment")]
    public class LoginFragment : FragmentBase<LoginViewModel>
    {
        /// <summary>
        /// A single AutoTransition is reused by every AnimateSelectorMove call, and its duration is
        /// overwritten on each call.
        /// </summary>
        private readonly AutoTransition _transitionForBottomButtons = new AutoTransition();

        // This is used as part of the logic for switching views (phone number v. username) - the idea is to remain consistent
        // with the original design, and the math here (20 v 36) is based on that.
        private const int _usernameViewMarginTopWithoutPasswordView = 36;
        private const int _usernameViewMarginTopWithPasswordView = 20;

        /// <summary>
        /// Resolved on the first OnResume and kept for later resumes; it is started on each resume
        /// and stopped on each pause.
        /// </summary>
        private DroidShakeListenerService _shakeListenerService;

        /// <summary>
        /// Written only by the ShowLoginByPhoneNumber setter, which also changes the views, so the
        /// field and the screen stay in step.
        /// </summary>
        private bool _showLoginByPhoneNumber;

        /// <summary>
        /// Bound from the view model's AllowLoginByPhoneNumber, so the setter runs whenever that
        /// value changes. True shows the selector bar and both mode buttons and gives the username
        /// form a top margin of 20 dp. False hides all three and uses 36 dp. For example, false
        /// sets TopMargin to DpToPx(36).
        /// </summary>
        public bool ShowLoginByPhoneNumber
        {
            get => _showLoginByPhoneNumber;
            set
            {
                SelectorView.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                UsernameButton.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                PhoneNumberButton.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                _showLoginByPhoneNumber = value;

                var topMarginForLoginWithView = value ? _usernameViewMarginTopWithPasswordView : _usernameViewMarginTopWithoutPasswordView;
                var layoutParams = (ConstraintLayout.LayoutParams)LoginWithUsernameView.LayoutParameters;
                layoutParams.TopMargin = Context.DpToPx(topMarginForLoginWithView);
                // The changed params are assigned back to LayoutParameters because editing the
                // object alone does not make Android lay the view out again.
                LoginWithUsernameView.LayoutParameters = layoutParams;
            }
        }

        protected override int FragmentId => Resource.Layout.Fragment_Login;

        protected override string TitleBindingText => string.Empty;

        protected override bool IsToolbarSeparatorVisible => false;

        protected override bool ShouldShowShadow => false;

        /// <summary>
        /// Each view property calls FindViewById on every access; nothing is cached in this class,
        /// so every use repeats the lookup.
        /// </summary>
        private FrameLayout RootLayout => FindViewById<FrameLayout>(Resource.Id.rootLayout);

        private CiTextView LoginTextView => FindViewById<CiTextView>(Resource.Id.login_login_text_view);
        private CiTextView BottomDisclaimer => FindViewById<CiTextView>(Resource.Id.bottomDisclaimer);

        private CiButton UsernameButton => FindViewById<CiButton>(Resource.Id.login_username_holder);
        private CiButton PhoneNumberButton => FindViewById<CiButton>(Resource.Id.login_phone_number_holder);

        private View SelectorView => FindViewById<View>(Resource.Id.selector);

        private PhoneNumberView PhoneNumberView => FindViewById<PhoneNumberView>(Resource.Id.phone_number_view);

        private ConstraintLayout LoginWithUsernameView => FindViewById<ConstraintLayout>(Resource.Id.loginWithUsernameView);
        private ConstraintLayout LoginWithPhoneNumberView => FindViewById<ConstraintLayout>(Resource.Id.loginWithPhoneNumberView);


        private CiBorderedTextInput UsernameInput => FindViewById<CiBorderedTextInput>(Resource.Id.login_username_input);
        private CiPasswordTextInput UsernamePasswordInput => FindViewById<CiPasswordTextInput>(Resource.Id.login_username_password_input);
        private CiPasswordTextInput PhonePasswordInput => FindViewById<CiPasswordTextInput>(Resource.Id.login_phone_number_password_input);
        private CiSelector RememberMeSwitch => FindViewById<CiSelector>(Resource.Id.login_remember_me_switch);
        private CiTextView RememberMeSwitchText => FindViewById<CiTextView>(Resource.Id.login_remember_me_switch_text);
        private CiTextView ForgottenUsernameOrPasswordLink => FindViewById<CiTextView>(Resource.Id.login_forget_username_or_password);
        private CiButton LoginButton => FindViewById<CiButton>(Resource.Id.login_login_button);

        private CiButton TestAccountsButton => FindViewById<CiButton>(Resource.Id.loginTestAccountsButton);
        private CiButton DevOptionsButton => FindViewById<CiButton>(Resource.Id.loginDevOptionsButton);
        private CiButton UILibraryButton => FindViewById<CiButton>(Resource.Id.loginUILibraryButton);
        private View DevContainer => FindViewById<View>(Resource.Id.devContainer);
        private ConstraintLayout ConstraintLayoutForAnimation => FindViewById<ConstraintLayout>(Resource.Id.constraintLayoutForAnimation);

        /// <summary>
        /// Runs the base OnCreateView first and returns FragmentView rather than the base result.
        /// The background colour is given by name, and the bindings are made on views looked up
        /// after that call.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            RootLayout.SetBackgroundColor("primaryBackgroundColor");
            Bind();

            return FragmentView;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The ??= resolves the service only while the field is still null, so later resumes
            // reuse the same instance.
            _shakeListenerService ??= (DroidShakeListenerService)Mvx.IoCProvider?.Resolve<IShakeListenerService>();
            _shakeListenerService.Start();
            // AdjustNothing keeps the window from resizing or panning when the keyboard opens;
            // OnPause puts the default mode back.
            Activity.ChangeSoftInputMode(SoftInput.AdjustNothing);

            // Handlers are attached here and detached in OnPause, so each resume adds exactly one
            // subscription per button. Without the removal, a second resume would fire each
            // handler twice.
            UsernameButton.Click += UsernameButtonOnClick;
            PhoneNumberButton.Click += PhoneNumberButtonOnClick;
        }

        public override void OnPause()
        {
            UsernameButton.Click -= UsernameButtonOnClick;
            PhoneNumberButton.Click -= PhoneNumberButtonOnClick;
            _shakeListenerService?.Stop();
            base.OnPause();
            // The default soft-input mode is restored after base.OnPause, undoing the
            // AdjustNothing set in OnResume.
            Activity.SetDefaultSoftInputMode();
        }

        public override void OnDestroy()
        {
            // This stops crashing arising from the loading spinner being closed after the Activity has been destroyed.
            Mvx.IoCProvider.Resolve<IDroidDialogService>()?.CloseDialogs(Activity);
            base.OnDestroy();
        }

        /// <summary>
        /// Fills every label from ViewModel.LocalizationProvider by key; both password inputs share
        /// the Enter_password key, while the test accounts button gets a fixed string.
        /// </summary>
        protected override void SetupTexts()
        {
            base.SetupTexts();
            LoginTextView.Text = ViewModel.LocalizationProvider["LoginWith"];
            BottomDisclaimer.Text = ViewModel.LocalizationProvider["PhoneNumberLoginDisclaimer"];

            UsernameInput.Placeholder = ViewModel.LocalizationProvider["Enter_username"];
            UsernamePasswordInput.Placeholder = ViewModel.LocalizationProvider["Enter_password"];
            PhonePasswordInput.Placeholder = ViewModel.LocalizationProvider["Enter_password"];

            DevOptionsButton.Text = ViewModel.LocalizationProvider["DevOptions"];
            UILibraryButton.Text = ViewModel.LocalizationProvider["UILibrary"];
            TestAccountsButton.Text = "Accounts selector";

            RememberMeSwitchText.Text = ViewModel.LocalizationProvider["LoginViewModelRememberMe"];
            LoginButton.Text = ViewModel.LocalizationProvider["Log_in"];
            UsernameButton.Text = ViewModel.LocalizationProvider["LoginViewModelUsernameAccount"];
            PhoneNumberButton.Text = ViewModel.LocalizationProvider["PhoneNumber"];
        }

        /// <summary>
        /// Applies library styles to each control, and gives the sliding selector bar the colour
        /// named loginScreenSegmentTextColor.
        /// </summary>
        protected override void SetupColors()
        {
            base.SetupColors();
            LoginTextView.LabelStyle = Core.Enums.UILibrary.Styles.LabelStyle.ScreenTitleContrast;
            UsernameButton.ButtonStyle = Core.Enums.UILibrary.Styles.ButtonStyle.CirclePrimary;
            PhoneNumberButton.ButtonStyle = Core.Enums.UILibrary.Styles.ButtonStyle.CirclePrimary;
            UsernameInput.TextInputStyle = Core.Enums.UILibrary.TextInput.TextInputStyle.Standard;
            UsernamePasswordInput.TextInputStyle = Core.Enums.UILibrary.TextInput.TextInputStyle.Standard;
            PhonePasswordInput.TextInputStyle = Core.Enums.UILibrary.TextInput.TextInputStyle.Standard;
            RememberMeSwitch.SelectorStyle = Core.Enums.UILibrary.Styles.SelectorStyle.RememberMe;
            RememberMeSwitchText.LabelStyle = Core.Enums.UILibrary.Styles.LabelStyle.FormHelperOrError;
            TestAccountsButton.ButtonStyle = Core.Enums.UILibrary.Styles.ButtonStyle.RectPrimary;
            DevOptionsButton.ButtonStyle = Core.Enums.UILibrary.Styles.ButtonStyle.RectPrimary;
            UILibraryButton.ButtonStyle = Core.Enums.UILibrary.Styles.ButtonStyle.RectPrimary;
            LoginButton.ButtonStyle = Core.Enums.UILibrary.Styles.ButtonStyle.RectSecondary;

            SelectorView.SetBackgroundColor("loginScreenSegmentTextColor");
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<LoginViewModel>, LoginViewModel> set)
        {
            base.Bind(set);

            set.Bind(LoginTextView).To(vm => vm.Title);
            // Binding the fragment's own property routes AllowLoginByPhoneNumber through the
            // ShowLoginByPhoneNumber setter, which toggles the selector views and the margin.
            set.Bind(this).For(v => v.ShowLoginByPhoneNumber).To(vm => vm.AllowLoginByPhoneNumber);
            set.Bind(UsernameInput.EditText).For(v => v.Text).To(vm => vm.Username);
            set.Bind(UsernamePasswordInput.EditText).For(v => v.Text).To(vm => vm.Password);
            set.Bind(PhonePasswordInput.EditText).For(v => v.Text).To(vm => vm.PasswordForPhoneLogin);
            set.Bind(RememberMeSwitch).For(v => v.Checked).To(vm => vm.RememberCredentials);
            // Tapping the label, not just the switch, runs ToggleRememberCredentialsCommand.
            set.Bind(RememberMeSwitchText).For(v => v.BindClick()).To(vm => vm.ToggleRememberCredentialsCommand);
            set.Bind(ForgottenUsernameOrPasswordLink).For(v => v.FormattedText).To(vm => vm.ForgotFormattedText);
            // OneTime reads ForgotPasswordVisible once, when the bindings are made; later changes
            // to it do not show or hide the link.
            set.Bind(ForgottenUsernameOrPasswordLink).For(v => v.BindVisible()).To(vm => vm.ForgotPasswordVisible).OneTime();
            set.Bind(LoginButton).To(vm => vm.LogInCommand);
            set.Bind(TestAccountsButton).To(vm => vm.ShowTestAccountsSelectorCommand);
            set.Bind(DevOptionsButton).To(vm => vm.DevOptionsTapCommand);
            set.Bind(UILibraryButton).To(vm => vm.UILibraryTapCommand);
            set.Bind(DevContainer).For(v => v.BindVisible()).To(vm => vm.DevOptionsEnabled);
            // PhoneNumberView gets PhoneNumberPO as its DataContext, so that view works against
            // PhoneNumberPO rather than the whole LoginViewModel.
            set.Bind(PhoneNumberView).For(v => v.DataContext).To(vm => vm.PhoneNumberPO);

            // The country code area is bound separately, to OpenCountriesTapCommand on
            // LoginViewModel.
            set.Bind(PhoneNumberView.CountryCodeContainer).For(v => v.BindClick()).To(vm => vm.OpenCountriesTapCommand);
        }

        /// <summary>
        /// Switches to the username form. It shows that form, hides the phone form and the
        /// disclaimer, slides the selector under the username button and tells the view model which
        /// identifier to log in with. The keyboard is dismissed using the window token of the
        /// now-hidden phone layout.
        /// </summary>
        private void UsernameButtonOnClick(object sender, EventArgs e)
        {
            LoginWithUsernameView.Visibility = ViewStates.Visible;
            LoginWithPhoneNumberView.Visibility = ViewStates.Gone;
            BottomDisclaimer.Visibility = ViewStates.Gone;
            AnimateSelectorMove(Resource.Id.login_username_holder);
            ViewModel.LoginIdentifier = LoginIdentifier.Username;

            HideKeyboard(LoginWithPhoneNumberView);
        }

        /// <summary>
        /// Mirror of UsernameButtonOnClick; only the phone form shows BottomDisclaimer.
        /// </summary>
        private void PhoneNumberButtonOnClick(object sender, EventArgs e)
        {
            LoginWithPhoneNumberView.Visibility = ViewStates.Visible;
            LoginWithUsernameView.Visibility = ViewStates.Gone;
            BottomDisclaimer.Visibility = ViewStates.Visible;
            AnimateSelectorMove(Resource.Id.login_phone_number_holder);
            ViewModel.LoginIdentifier = LoginIdentifier.PhoneNumber;

            HideKeyboard(LoginWithUsernameView);
        }

        /// <summary>
        /// The null-conditional calls make this do nothing when the fragment has no Context or no
        /// input method manager is returned.
        /// </summary>
        private void HideKeyboard(ConstraintLayout currentLayout)
        {
            Context?.GetInputMethodManager()?.HideSoftInputFromWindow(currentLayout.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Moves the selector bar under the view with resourceBelowId by pinning the selector's
        /// start and end to that view's start and end, so the bar spans exactly that button's
        /// width. Cloning the current constraints first keeps every other view where it is.
        /// </summary>
        private void AnimateSelectorMove(int resourceBelowId, int duration = int.MinValue)
        {
            var constraintSet = new ConstraintSet();
            constraintSet.Clone(ConstraintLayoutForAnimation);
            constraintSet.Clear(Resource.Id.selector, ConstraintSet.Start);
            constraintSet.Clear(Resource.Id.selector, ConstraintSet.End);
            constraintSet.Connect(Resource.Id.selector, ConstraintSet.Start, resourceBelowId, ConstraintSet.Start, 0);
            constraintSet.Connect(Resource.Id.selector, ConstraintSet.End, resourceBelowId, ConstraintSet.End, 0);

            var animationDuration = SelectorView.ShortAnimationDuration();
            // int.MinValue is the default and means no duration was given, so
            // SelectorView.ShortAnimationDuration() is used; any other value, such as 300, is used
            // as given.
            var finalDuration = duration == int.MinValue ? animationDuration : duration;
            _transitionForBottomButtons.SetDuration(finalDuration);
            // BeginDelayedTransition must run before ApplyTo so the transition records the old
            // positions and animates to the new ones; in the other order the selector would jump
            // without animating.
            TransitionManager.BeginDelayedTransition(ConstraintLayoutForAnimation, _transitionForBottomButtons);
            constraintSet.ApplyTo(ConstraintLayoutForAnimation);
        }
    }
}
