/*
 * Binds the nib-based login screen's inputs, buttons and captions to the login view model, and
 * each view also takes a PointerId from it. A logo above the username field is shown again after
 * load, when the keyboard hides with nothing focused while the app is active, and when the app
 * returns to the foreground. The keyboard observer is created in Bind, removed whenever the view
 * disappears and added again when it reappears.
 */
using System;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Converters;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views.Login;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.iOS.UILibrary.Attributes;

namespace FenvaRex.Mobile.iOS.ViewControllers.Login
{
	/// <summary>
	/// Installed as the root screen, wrapped in a navigation controller, with a half-second
	/// cross-dissolve transition.
	/// </summary>
	[MvxRootPresentation(WrapInNavigationController = true, AnimationDuration = 0.5f, AnimationOptions = UIViewAnimationOptions.TransitionCrossDissolve)]
	[Register("LoginViewController")]
	public class LoginViewController : ViewControllerBase<LoginViewModel>
    {
        private readonly IApplicationStateWatcher _applicationStateWatcher;

		/// <summary>
		/// Built in Bind and kept in a field, so ViewWillAppear can register the same handler again
		/// after it was removed.
		/// </summary>
		private Action<NSNotification> _keyboardWillHideHandler;

		/// <summary>
		/// Token returned by AddObserver; it is non-null exactly while the controller is registered
		/// for keyboard-will-hide notifications.
		/// </summary>
		private NSObject _keyboardWillHideObserver;

		protected override bool ShouldBindTitle
		{
			get { return false; }
		}

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
		}

		/// <summary>
		/// Registers the observer again after ViewDidDisappear removed it. It does nothing before
		/// Bind has created the handler, and nothing while an observer is already held.
		/// </summary>
		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);

			if (_keyboardWillHideHandler != null && _keyboardWillHideObserver == null)
			{
				_keyboardWillHideObserver = NSNotificationCenter.DefaultCenter.AddObserver (UIResponder.KeyboardWillHideNotification, _keyboardWillHideHandler);
			}
		}

		/// <summary>
		/// Removing the observer while the view is off screen keeps the handler from changing this
		/// view's layout when another screen uses the keyboard. Clearing the field lets
		/// ViewWillAppear add the observer again.
		/// </summary>
		public override void ViewDidDisappear(bool animated)
		{
			base.ViewDidDisappear(animated);

			if (_keyboardWillHideObserver != null)
			{
				NSNotificationCenter.DefaultCenter.RemoveObserver (_keyboardWillHideObserver);
				_keyboardWillHideObserver = null;
			}
		}

		/// <summary>
		/// Starts the screen with the logo visible and the username field's top constraint at low
		/// priority.
		/// </summary>
		public override void AfterLoad ()
		{
			ShowLogo();
		}

		/// <summary>
		/// Most views get a PointerId binding from the view model plus a functional one: a command,
		/// a text value or a localized caption. The keyboard handler is created at the end, so it
		/// only exists once Bind has run.
		/// </summary>
		protected override void Bind (MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, LoginViewModel> set)
		{
			set.Bind(UsernameInput).For(v => v.PointerId).To(vm => vm.UsernameInputPointerId);
			set.Bind(PasswordInput).For(v => v.PointerId).To(vm => vm.PasswordInputPointerId);

			set.Bind(VersionLabel).For(v => v.PointerId).To(vm => vm.VersionLabelPointerId);
			set.Bind(VersionValue).For(v => v.PointerId).To(vm => vm.VersionValuePointerId);

			set.Bind(LoginButton).For(v => v.PointerId).To(vm => vm.LoginInputPointerId);
			set.Bind(ForgotPasswordButton).For(v => v.PointerId).To(vm => vm.ForgottenPasswordPointerId);
			set.Bind(RememberMeSwitch).For(v => v.PointerId).To(vm => vm.RememberMeSwitchPointerId);
			set.Bind(OpenAnAccountButton).For(v => v.PointerId).To(vm => vm.OpenAccountPointerId);

			set.Bind(DevOptionsButton).For(v => v.PointerId).To(vm => vm.DevOptionsPointerId);

			set.Bind (RememberMeSwitch)
				.For("Tap")
				.To (vm => vm.RememberMeSwitchTapCommand);

		    set.Bind(LoginButton).To(x => x.LoginCommand);
			set.Bind (OpenAnAccountButton)
				.To (vm => vm.OpenAccountCommand);

			set.Bind (ForgotPasswordButton)
				.To (vm => vm.ForgottenPasswordCommand);

			set.Bind (PasswordInput)
				.To (vm => vm.Password);

			set.Bind (UsernameInput)
				.To (vm => vm.Username);

			set.Bind (DevOptionsButton)
				.To (vm => vm.ShowDeveloperOptionsCommand);

            set.Bind(UILibraryButton)
                .For(v => v.PointerId)
                .To(vm => vm.UILibraryButtonPointerId);

			set.Bind (UILibraryButton)
				.To (vm => vm.ShowUILibraryCommand);

			// The version label's attributed text is built from VersionNumber by the
			// VersionInfoToAttributedString converter, while VersionValue only gets a PointerId.
			set.Bind (VersionLabel)
				.For (v => v.AttributedText)
				.To(vm => vm.VersionNumber)
				.WithConversion<VersionInfoToAttributedString>();

            set.Bind(RememberMeSwitchText).For(v => v.Text).To(vm => vm.RememberMeTitle);
            set.Bind(UsernameInput).For(v => v.Placeholder).To(vm => vm.UsernameText);
            set.Bind(PasswordInput).For(v => v.Placeholder).To(vm => vm.PasswordText);
            set.Bind(ForgotPasswordButton).For(v => v.Title).To(vm => vm.ForgotPasswordText);
            set.Bind(LoginButton).For(v => v.Title).To(vm => vm.LogInText);

			// Observe the keyboard will dismiss notification. When the keyboard is dismissed and the image hasn't animated in yet, show the logo.
			_keyboardWillHideHandler = (notification) => {			
				// Notifications that arrive while the app is not active are ignored, so the
				// keyboard hiding as the app goes to the background changes nothing; the
				// foreground handler in StyleViews brings the logo back instead.
				if (UIApplication.SharedApplication.ApplicationState != UIApplicationState.Active)
				{
					return;
				}

				// The logo returns only when no view in the hierarchy is first responder after the
				// keyboard hides; the responder itself is not used.
				bool responderFound = View.FindFirstResponder (out var responder);

                if (responderFound == false)
                {
                    ShowLogo();
                }
			};
			// Registering here covers the first appearance. The null check stops Bind and
			// ViewWillAppear from both adding an observer, which would run the handler twice for
			// each notification.
			if (_keyboardWillHideObserver == null)
			{
				_keyboardWillHideObserver = NSNotificationCenter.DefaultCenter.AddObserver (UIResponder.KeyboardWillHideNotification, _keyboardWillHideHandler);
			}


        }

		protected override void StyleViews (MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, LoginViewModel> set)
		{
			// Layout is forced before the buttons are styled, so any styling that reads sizes sees
			// laid-out frames.
			View.SetNeedsLayout();
			View.LayoutIfNeeded();

			LoginButton.SetFilled(View.BaseBackground);
			OpenAnAccountButton.SetFilled(View.BaseBackground);

            // Returning to the foreground brings the logo back, in the same way as a keyboard
            // dismissal with nothing focused.
            _applicationStateWatcher.AppWillEnterForeground += (sender, e) =>
            {
                ShowLogo();
            };
		}

		private void ShowLogo()
		{
			LogoImage.Hidden = false;
			LogoImage.Alpha = 1.0f;

			// With DefaultLow (250) on the username field's top constraint, any higher-priority
			// constraint on the field takes over; HideLogo sets it back to DefaultHigh (750). Only
			// LogoImage is laid out again afterwards, whereas HideLogo lays out the whole view.
			UsernameInputToTopConstraint.Priority = (float)UILayoutPriority.DefaultLow;
			LogoImage.SetNeedsLayout();
			LogoImage.LayoutIfNeeded();
		}

		private void HideLogo()
		{
			// Only the constraint priority changes here; the logo's Hidden and Alpha values stay
			// as ShowLogo left them.
			UsernameInputToTopConstraint.Priority = (int)UILayoutPriority.DefaultHigh;
			View.SetNeedsLayout();
			View.LayoutIfNeeded();
		}

		#region XIB generated properties

		#pragma warning disable 169, 108, 114, 649

		[Outlet]
		private UIImageView BackgroundImage { set; get; }

		[Outlet]
		private CiButton DevOptionsButton { set; get; }

		[Outlet]
		private CiButton ForgotPasswordButton { set; get; }

		[Outlet]
		private CiButton LoginButton { set; get; }

		[Outlet]
		private UIImageView LogoImage { set; get; }

		[Outlet]
		private CiButton OpenAnAccountButton { set; get; }

		[Outlet]
		private CiPasswordTextInput PasswordInput { set; get; }

		[Outlet]
		private CiSwitch RememberMeSwitch { set; get; }

		[Outlet]
		private CiLabel RememberMeSwitchText { set; get; }

		[Outlet]
		private CiButton UILibraryButton { set; get; }

		[Outlet]
		private CiTextInput UsernameInput { set; get; }

		[Outlet]
		private NSLayoutConstraint UsernameInputToImageConstraint { set; get; }

		[Outlet]
		private NSLayoutConstraint UsernameInputToTopConstraint { set; get; }

		[Outlet]
		private CiLabel VersionLabel { set; get; }

		[Outlet]
		private CiLabel VersionValue { set; get; }

		private void ReleaseDesignerOutlets()
		{
		}

		#pragma warning restore 169, 108, 114, 649

		
        #endregion
    }
}
