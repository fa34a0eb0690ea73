/*
 * Drives a modal feedback form through MvvmCross bindings to FeedbackViewModel. Bind ties the text
 * view, send and close buttons, busy overlay and product tour controls to the view model, and
 * StyleViews adds this screen's styles after the base ones. Two containers show on opposite values
 * of IsFeedbackSent, and the busy overlay and spinner both follow IsBusy. Edits to the text view
 * move its top constraint between 8 and 150 points. When the view model raises its hide-keyboard
 * interaction, the controller resigns the keyboard and closes itself 300 ms later. Product tour
 * and tap recognizer are switched on at appear and off at disappear.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Controls;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.iOS.Stylers;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.Shared.Infrastructure;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using MvvmCross.Plugin.Visibility;
using NLog;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Menu
{
    [MvxModalPresentation(WrapInNavigationController = true, ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext, ModalTransitionStyle = UIModalTransitionStyle.CrossDissolve)]
    [Register("FeedbackViewController")]
    public partial class FeedbackViewController : ViewControllerBase<FeedbackViewModel>
    {
        /// <summary>
        /// Top margin of the text view when it is empty; a text view with any text uses 150.
        /// </summary>
        private const int FeedbackToSuperviewTopMarginWhenEmpty = 8;

        /// <summary>
        /// One instance shared by ViewWillAppear and ViewDidDisappear, which attach it to the view
        /// on each appearance and detach it again.
        /// </summary>
        private readonly UITapGestureRecognizer _topSpaceTapGestureRecognizer;

        private ICiInteraction _hideKeyboardInteraction;

        /// <summary>
        /// Write-only hook for the view model's interaction; each time the interaction is raised,
        /// HideKeyboardInteractionRequested runs.
        /// </summary>
        public ICiInteraction HideKeyboardInteraction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Subscribes only; nothing here unsubscribes, so setting a new interaction adds
                // another handler.
                Contract.Requires(null != value);
                _ = value.Subscribe(HideKeyboardInteractionRequested);
            }
        }

        /// <summary>
        /// Tells the base class not to bind a background for this screen.
        /// </summary>
        protected override bool ShouldBindBackground => false;

        /// <summary>
        /// Outlets are filled in from the interface file when the view loads, so they are null
        /// before that and again after ReleaseDesignerOutlets.
        /// </summary>
        [Outlet]
        private UIActivityIndicatorView ActivityIndicator { get; set; }

        [Outlet]
        private UIView BottomSpace { get; set; }

        [Outlet]
        private CiButton CloseButton { get; set; }

        [Outlet]
        private UIView Container { get; set; }

        [Outlet]
        private UIView FeedbackBusyOverlay { get; set; }

        [Outlet]
        private CiTextView FeedbackTextView { get; set; }

        [Outlet]
        private NSLayoutConstraint FeedbackToHintTopMarginConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint FeedbackToSuperviewTopMarginConstraint { get; set; }

        [Outlet]
        private UIView FormContainer { get; set; }

        [Outlet]
        private CiLabel HeadlineLabel { get; set; }

        [Outlet]
        private UIView HeadlineSeparator { get; set; }

        [Outlet]
        private CiLabel HintLabel { get; set; }

        [Outlet]
        private CiLabel NumberOfCharacterLabel { get; set; }

        [Outlet]
        private CiButton SendFeedbackButton { get; set; }

        [Outlet]
        private CiLabel SubheadlineLabel { get; set; }

        [Outlet]
        private UIView TopSpace { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLoad()
        {
            // Fixed spacing between the text view and the hint label, set before the base setup
            // runs.
            FeedbackToHintTopMarginConstraint.Constant = 150;

            // Removes the handler before adding it so a repeated ViewDidLoad cannot attach it
            // twice.
            FeedbackTextView.Changed -= FeedbackTextViewOnChanged;
            // Changed fires on edits in the text view, and the handler resets the top margin after
            // each edit.
            FeedbackTextView.Changed += FeedbackTextViewOnChanged;

            base.ViewDidLoad();
        }

        /// <summary>
        /// Order on appear: product tour on, tap recognizer attached, then the base appear logic.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillAppear(bool animated)
        {
            this.EnableProductTour();

            // Added on every appear and removed on disappear so the recognizer is attached only
            // while visible.
            View.AddGestureRecognizer(_topSpaceTapGestureRecognizer);

            base.ViewWillAppear(animated);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidDisappear(bool animated)
        {
            // Undoes the ViewWillAppear steps before the base disappear logic runs.
            this.DisableProductTour();

            View.RemoveGestureRecognizer(_topSpaceTapGestureRecognizer);

            base.ViewDidDisappear(animated);
        }

        /// <summary>
        /// Fluent binding set for the whole screen: the view model drives text, enabled state and
        /// visibility, and button taps run view model commands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, FeedbackViewModel> set)
        {
            //Container
            set.Bind(Container).For(v => v.BindVisible()).To(vm => vm.IsFeedbackSent).WithConversion(new InvertedVisibilityConverter());

            //FormContainer
            set.Bind(FormContainer).For(v => v.BindVisible()).To(vm => vm.IsFeedbackSent).WithConversion(new VisibilityConverter());

            //FormTitleLabel
            set.Bind(HeadlineLabel).To(vm => vm.HeadlineText);

            //FormSubTitleLabel
            set.Bind(SubheadlineLabel).To(vm => vm.SubheadlineText);

            // Read once at bind time; when no screen name is given, the user feedback string is
            // shown instead.
            set.Bind(ProductTourNameTextView)
               .To(vm => vm.NavService.TourParameter[ParameterConstants.ScreenName])
               .Mode(MvvmCross.Binding.MvxBindingMode.OneTime)
               .WithFallback(StringConstants.UserFeedback);
            // OneTime, so the value of EnableProductTourOnAppStart at bind time is the only one
            // applied.
            set.Bind(this.ProductTourScreenView())
               .To(vm => AppConstants.EnableProductTourOnAppStart)
               .Mode(MvvmCross.Binding.MvxBindingMode.OneTime);

            // Feedback TextView
            set.Bind(FeedbackTextView).To(vm => vm.FeedbackComment);

            //Commit Button
            set.Bind(SendFeedbackButton).To(vm => vm.SendFeedbackButtonCommand);
            // Send stays disabled until the view model reports the form valid.
            set.Bind(SendFeedbackButton).For(vm => vm.BindEnabled()).To(vm => vm.IsFeedbackFormValid);
            // Touch down runs the tour command and the touch up that follows runs the dismiss
            // command, so one tap triggers both in that order.
            set.Bind(this.ProductTourActionButton()).For(v => v.BindDown()).To(vm => vm.ProductTourCommand).Mode(MvvmCross.Binding.MvxBindingMode.OneWay);
            set.Bind(this.ProductTourActionButton()).For(v => v.BindTouchUpInside()).To(vm => vm.DismissProductTourPopoverCommand);
            // Enabled is set once from the inverse of IsProductTourShown, so later changes to that
            // flag do not re-enable or disable the button.
            set.Bind(this.ProductTourActionButton()).For(v => v.BindEnabled()).To(vm => vm.IsProductTourShown).Mode(MvvmCross.Binding.MvxBindingMode.OneTime).WithConversion(new InvertedBoolConverter());

            // OneWay, so the button hides and reappears whenever IsProductTourShown changes.
            set.Bind(this.ProductTourActionButton()).For(v => v.Hidden).To(vm => vm.IsProductTourShown).Mode(MvvmCross.Binding.MvxBindingMode.OneWay);

            //Close Button
            set.Bind(CloseButton).To(vm => vm.CloseCommand);
            // Binds the close button a second time, to the activation state, through a converter.
            set.Bind(CloseButton).To(vm => vm.ActivationState).WithConversion(new ActivationStateConverter());


            //ActivityIdicator
            set.Bind(ActivityIndicator).For(v => v.BindVisible()).To(vm => vm.IsBusy).WithConversion(new VisibilityConverter());

            // Hint 
            set.Bind(HintLabel)
               .For(v => v.BindVisible())
               .To(vm => vm.FeedbackComment.Length)
               .WithConversion(new VisibilityConverter());

            // Bottom Space
            set.Bind(BottomSpace).For(v => v.BindVisible()).To(vm => vm.HideCloseButton).WithConversion(new InvertedVisibilityConverter());

            // FeedbackBusyOverlay
            set.Bind(FeedbackBusyOverlay).For(v => v.BindVisible()).To(vm => vm.IsBusy).WithConversion(new VisibilityConverter());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, FeedbackViewModel> set)
        {
            // Base styling runs first so that SetStyles, applied after it, has the last word for
            // this screen.
            base.StyleViews(set);

            SetStyles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideKeyboardInteractionRequested(object sender, EventArgs e)
        {
            // Resigns the keyboard, waits 300 ms off the main thread so the keyboard can finish
            // hiding, then closes on the main thread because UIKit requires it.
            InvokeOnMainThread(HideKeyboard);

            // The task is not awaited, so the handler returns as soon as the keyboard request is
            // queued and the close follows later.
            _ = Task.Run(async () =>
            {
                await Task.Delay(300);

                InvokeOnMainThread(OnCloseTap);
            });
        }

        /// <summary>
        /// Example: a stack of root, menu and feedback has length 3 and pops to root; a stack of
        /// length 2 falls through and dismisses the modal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseTap()
        {
            // With more than two controllers on the stack, pops to root instead of dismissing the
            // whole modal.
            if (NavigationController.ViewControllers.Length > 2)
            {
                NavigationController.PopToRootViewController(true);

                return;
            }

            DismissViewController(true, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideKeyboard()
        {
            // Only the feedback text view gives up the keyboard; the interaction handler queues
            // this on the main thread.
            FeedbackTextView.ResignFirstResponder();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FeedbackTextViewOnChanged(object sender, EventArgs e)
        {
            // Null or empty text puts the text view back at the 8-point margin.
            if (string.IsNullOrEmpty(FeedbackTextView.Text))
            {
                FeedbackToSuperviewTopMarginConstraint.Constant = FeedbackToSuperviewTopMarginWhenEmpty;

                return;
            }

            // Any text at all lands here: a single space is not empty, so it also gives the
            // 150-point margin.
            FeedbackToSuperviewTopMarginConstraint.Constant = 150;
        }

        /// <summary>
        /// Disposes each outlet once and nulls it so a second call does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
            // Each check stands alone, so an outlet that is already null is skipped and the
            // remaining outlets are still released.
            if (ActivityIndicator != null)
            {
                ActivityIndicator.Dispose();
                ActivityIndicator = null;
            }

            if (BottomSpace != null)
            {
                BottomSpace.Dispose();
                BottomSpace = null;
            }

            if (CloseButton != null)
            {
                CloseButton.Dispose();
                CloseButton = null;
            }

            if (Container != null)
            {
                Container.Dispose();
                Container = null;
            }

            if (FeedbackBusyOverlay != null)
            {
                FeedbackBusyOverlay.Dispose();
                FeedbackBusyOverlay = null;
            }

            if (FeedbackTextView != null)
            {
                FeedbackTextView.Dispose();
                FeedbackTextView = null;
            }

            if (FeedbackToHintTopMarginConstraint != null)
            {
                FeedbackToHintTopMarginConstraint.Dispose();
                FeedbackToHintTopMarginConstraint = null;
            }

            if (FeedbackToSuperviewTopMarginConstraint != null)
            {
                FeedbackToSuperviewTopMarginConstraint.Dispose();
                FeedbackToSuperviewTopMarginConstraint = null;
            }

            if (FormContainer != null)
            {
                FormContainer.Dispose();
                FormContainer = null;
            }

            if (HeadlineLabel != null)
            {
                HeadlineLabel.Dispose();
                HeadlineLabel = null;
            }

            if (HeadlineSeparator != null)
            {
                HeadlineSeparator.Dispose();
                HeadlineSeparator = null;
            }

            if (HintLabel != null)
            {
                HintLabel.Dispose();
                HintLabel = null;
            }

            if (NumberOfCharacterLabel != null)
            {
                NumberOfCharacterLabel.Dispose();
                NumberOfCharacterLabel = null;
            }

            if (SendFeedbackButton != null)
            {
                SendFeedbackButton.Dispose();
                SendFeedbackButton = null;
            }

            if (SubheadlineLabel != null)
            {
                SubheadlineLabel.Dispose();
                SubheadlineLabel = null;
            }

            if (TopSpace != null)
            {
                TopSpace.Dispose();
                TopSpace = null;
            }
        }
    }
}
