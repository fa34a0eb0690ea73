/*
 * Drives the two-factor code screen: the user picks a delivery option from a picker attached to
 * SendOptionValue, types a code into EnterCodeValue and submits it through SubmitCodeCommand.
 * BeforeViewDidLoad builds the picker, its Done/Cancel toolbar and the language-change
 * subscription. Bind then connects the outlets and the picker view model to
 * TwoFactorAuthenticationViewModel, so BeforeViewDidLoad has to have run before the picker
 * bindings are made. Each time the view is about to appear, the keyboard watcher is attached and
 * InitializeCommand runs; the watcher is removed again once the view has disappeared.
 */
using System;
using FenvaRex.Mobile.Core.ValueConverters;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Infrastructure;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.AttributedText;
using FenvaRex.Mobile.iOS.UILibrary.Pickers;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Localization;
using FenvaRex.Mobile.Shared.Abstractions.Messages;
using Foundation;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Plugin.Messenger;
using UIKit;
using static FenvaRex.Mobile.iOS.UILibrary.TextInputFactory;

namespace FenvaRex.Mobile.iOS.ViewControllers.Authentication
{
    [Register(nameof(TwoFactorAuthenticationViewController))]
    public class TwoFactorAuthenticationViewController : ViewControllerBase<TwoFactorAuthenticationViewModel>
    {
        /// <summary>
        /// Code length limit written to EnterCodeValue.MaxLimitedLength in BeforeViewDidLoad; it is
        /// separate from the MaxLength property that Bind takes from the view model.
        /// </summary>
        const int MaxLength = 6;

        private MvxPickerViewModel _pickerViewModel;
        private CiPicker _picker;
        private UIToolbar _toolBar;
        /// <summary>
        /// Token returned by the messenger subscription; keeping a reference in this field keeps
        /// the LanguageChangedMessage handler alive as long as the controller holds it.
        /// </summary>
        private IDisposable _weakSubscription;
        
        [Outlet]
        CiLabel EnterCodeLabel { get; set; }
        [Outlet]
        CiTextInput EnterCodeValue { get; set; }
        [Outlet]
        CiLabel SendOptionLabel { get; set; }
        [Outlet]
        CiTextInput SendOptionValue { get; set; }
        [Outlet]
        CiButton SubmitCodeButton { get; set; }

        public override void AfterLoad()
        {
            base.AfterLoad();
            base.SetHideKeyboardView(View, true);
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            AddKeyboardWatcher(this.View);

            // Runs on every appearance, not only the first, so the view model is initialised again
            // whenever the screen comes back into view.
            ViewModel.InitializeCommand.Execute();
        }

        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
            // Paired with AddKeyboardWatcher in ViewWillAppear, so each appearance attaches the
            // watcher and each disappearance removes it.
            RemoveKeyboardWatcher();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TwoFactorAuthenticationViewModel> set)
        {
            //View bindings
            set.Bind(this).For("DismissCommand").To(vm => vm.CloseCommand);
            set.Bind(SendOptionLabel).For(nameof(SendOptionLabel.Text)).To(vm => vm.SendOptionLabel);
            set.Bind(SendOptionValue).For(nameof(SendOptionValue.Text)).To(vm => vm.SendOptionValue).WithConversion<TwoFactorOptionConverter>();
            set.Bind(EnterCodeValue).For(nameof(EnterCodeValue.AccessoryView)).To(vm => vm.TwoFactorKeys);
            set.Bind(EnterCodeValue).For(nameof(EnterCodeValue.InputView)).To(vm => vm.TwoFactorKeys);
            set.Bind(EnterCodeValue).For(nameof(EnterCodeValue.HolderType)).To(vm => vm.EnterCodeType);
            set.Bind(EnterCodeValue).For(nameof(EnterCodeValue.Text)).To(vm => vm.EnterCodeValue);
            set.Bind(EnterCodeValue).For(nameof(EnterCodeValue.Error)).To(vm => vm.EnterCodeErrorText).WithConversion(new FormattedErrorMessageConverter());
            set.Bind(EnterCodeValue).For(nameof(EnterCodeValue.MaxLength)).To(vm => vm.MaxLength);
            set.Bind(SubmitCodeButton).For(nameof(SubmitCodeButton.TitleString)).To(vm => vm.SubmitCodeLabel);
            set.Bind(SubmitCodeButton).For(nameof(SubmitCodeButton.Enabled)).To(vm => vm.IsSubmitEnabled);
            set.Bind(SubmitCodeButton).To(vm => vm.SubmitCodeCommand);

            //View model bindings
            set.Bind(_pickerViewModel).For(p => p.ItemsSource).To(vm => vm.TwoFactorCollection);
            // The picker selection and the SendOptionValue text are bound to the same view model
            // property, so choosing a row also updates the shown option through
            // TwoFactorOptionConverter. These two bindings need _pickerViewModel, which only
            // BeforeViewDidLoad creates.
            set.Bind(_pickerViewModel).For(p => p.SelectedItem).To(vm => vm.SendOptionValue);
        }

        protected override void BeforeViewDidLoad()
        {
            base.BeforeViewDidLoad();
            // Wraps the picker exposed by SendOptionValue. The CiPicker below uses this object as
            // its model and starts from the current TwoFactorCollection; later collection changes
            // arrive through the ItemsSource binding in Bind.
            _pickerViewModel = new MvxPickerViewModel(SendOptionValue.Picker);
            _picker = new CiPicker(ViewModel.TwoFactorCollection)
            {
                Model = _pickerViewModel,
                ShowSelectionIndicator = true,
            };

            // Replacing the input view makes a tap on SendOptionValue open the picker instead of a
            // keyboard.
            SendOptionValue.InputView = _picker;

            // Re-applies the localized label and placeholder whenever the language changes, on the
            // main thread because the handler touches UIKit views.
            _weakSubscription = Messenger.SubscribeOnMainThread<LanguageChangedMessage>(message => SetupTexts());

            _toolBar = CreatePickerToolbar(out var doneButton, out var cancelButton);
            SendOptionValue.InputAccessoryView = _toolBar;

            doneButton.Clicked += PickerDonePressed;
            // Both toolbar buttons only close the picker; the selection has already reached the
            // view model through the SelectedItem binding.
            cancelButton.Clicked += PickerCancelPressed;

            EnterCodeValue.MaxLimitedLength = MaxLength;
            SetupStyles();
            SetupTexts();
        }
        
        private void PickerDonePressed(object sender, EventArgs e)
        {
            SendOptionValue.ResignFirstResponder();
        }

        private void PickerCancelPressed(object sender, EventArgs e)
        {
            // Same effect as Done: it dismisses the picker and leaves the current selection as it
            // is.
            SendOptionValue.ResignFirstResponder();
        }

        private void SetupTexts()
        {
            EnterCodeLabel.Text = AppStrings.TwoFactorEnterCodeLabel;
            // Only these two texts are set in code; the other labels and the button title come
            // from bindings.
            EnterCodeValue.Placeholder = AppStrings.TwoFactorEnterCodeEmptyError;
        }

        private void SetupStyles()
        {
            SetStyle(SubmitCodeButton, CiButtonStyle.PrimaryNeutral);
        }
        
        /// <summary>
        /// Disposes each outlet and clears its reference; because of the null checks, a second call
        /// does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (EnterCodeLabel != null)
            {
                EnterCodeLabel.Dispose();
                EnterCodeLabel = null;
            }

            if (EnterCodeValue != null)
            {
                EnterCodeValue.Dispose();
                EnterCodeValue = null;
            }

            if (SendOptionLabel != null)
            {
                SendOptionLabel.Dispose();
                SendOptionLabel = null;
            }

            if (SendOptionValue != null)
            {
                SendOptionValue.Dispose();
                SendOptionValue = null;
            }

            if (SubmitCodeButton != null)
            {
                SubmitCodeButton.Dispose();
                SubmitCodeButton = null;
            }
        }
    }
}
