/*
 * Shows a modal trade-order confirmation dialog over the current screen with a cross-dissolve,
 * listing a title, info text, stop-loss and take-profit rows and up to two action buttons. The
 * view and both buttons start fully transparent after load. Bind wires label texts, button
 * captions, visibility flags and commands to the view model and applies them, while StyleViews
 * sets theme colours, fonts and style classes and adds margin-trading tweaks. On every layout pass
 * SetConstraints reads the two button visibility flags and either hides the dialog or centres the
 * single remaining button.
 */
using System;
using Foundation;
using UIKit;
using CoreAnimation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using FenvaRex.Mobile.iOS.Bindings;
using FenvaRex.Mobile.iOS.Presenters.Base;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.TradeSummary;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utils;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions
{
    [Register("TradeOrderConfirmationMessageViewController")]
    [MvxModalPresentation(
        Animated = true,
        ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext,
        ModalTransitionStyle = UIModalTransitionStyle.CrossDissolve)]
    public class TradeOrderConfirmationMessageViewController : DetailViewControllerBase<TradeOrderConfirmationMessageViewModel>
    {
        #region Properties

        /// <summary>
        /// The title reaches TitleLabel through its own binding in Bind, so the base class title
        /// binding is switched off.
        /// </summary>
        protected override bool ShouldBindTitle => false;

        #endregion Properties

        #region Outlets

        [Outlet]
        UIView AlphaView { get; set; }

        [Outlet]
        CiButton CancelButton { get; set; }

        [Outlet]
        UIView ContainerView { get; set; }

        [Outlet]
        UIView DialogView { get; set; }

        [Outlet]
        CiLabel InfoLabel { get; set; }

        [Outlet]
        NSLayoutConstraint InfoLabelToButtonsConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint StopLossToButtonsConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint TakeProfitToButtonsConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint InfoLabelToStopLossConstraint { get; set; }

        [Outlet]
        CiLabel StopLossLabel { get; set; }

        [Outlet]
        CiLabel StopLossValue { get; set; }

        [Outlet]
        CiButton SubmitTradeButton { get; set; }

        [Outlet]
        CiLabel TakeProfitLabel { get; set; }

        [Outlet]
        CiLabel TakeProfitValue { get; set; }

        [Outlet]
        CiLabel TitleLabel { get; set; }

        [Outlet]
        UIView TitleSeparatorView { get; set; }

        #endregion Outlets

        #region Methods


        public override void AfterLoad()
        {
            base.AfterLoad();
            // Alpha 0 hides the root view and both buttons without removing them from layout;
            // nothing in this class raises the alpha again.
            View.Alpha = 0;
            CancelButton.Alpha = 0;
            SubmitTradeButton.Alpha = 0;
        }

        public override void ViewDidLayoutSubviews()
        {
            // The base layout runs first, so anchors added by SetConstraints are applied to views
            // that are already placed.
            base.ViewDidLayoutSubviews();
            
            //Ensuring Button is at the center in case of just one Action is available
            SetConstraints();
        }

        #endregion Methods
        
        #region Bindings
        
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TradeOrderConfirmationMessageViewModel> @set)
        {
            // Title and info are bound two-way; every other binding below gives no mode and uses
            // the binding default.
            @set.Bind(TitleLabel)
                .For(nameof(TitleLabel.Text))
                .To(vm => vm.TitleText)
                .TwoWay();

            @set.Bind(InfoLabel)
                .For(nameof(InfoLabel.Text))
                .To(vm => vm.InfoText)
                .TwoWay();

            @set.Bind(StopLossLabel)
                .For(nameof(StopLossLabel.Text))
                .To(vm => vm.StopLossLabelText);

            @set.Bind(TakeProfitLabel)
                .For(nameof(TakeProfitLabel.Text))
                .To(vm => vm.TakeProfitLabelText);

            @set.Bind(StopLossValue)
                .For(nameof(StopLossValue.Text))
                .To(vm => vm.StopLossValueText);

            @set.Bind(TakeProfitValue)
                .For(nameof(TakeProfitValue.Text))
                .To(vm => vm.TakeProfitValueText);

            @set.Bind(CancelButton)
                .For(nameof(CancelButton.LabelText))
                .To(vm => vm.CancelButtonLabel);

            // The view model's visibility flag passes through VisibilityValueConverter before it
            // reaches the button's Visible property.
            @set.Bind(CancelButton)
                .For(nameof(CancelButton.Visible))
                .To(vm => vm.CancelButtonVisible).WithConversion<VisibilityValueConverter>();

            // A tap on the cancel button runs CancelButtonCommand through the button's
            // TouchUpCommand.
            @set.Bind(CancelButton)
                .For(b => b.TouchUpCommand)
                .To(vm => vm.CancelButtonCommand);

            @set.Bind(SubmitTradeButton)
                .For(nameof(SubmitTradeButton.LabelText))
                .To(vm => vm.SubmitTradeButtonLabel);

            @set.Bind(SubmitTradeButton)
                .For(nameof(SubmitTradeButton.Visible))
                .To(vm => vm.SubmitTradeButtonVisible).WithConversion<VisibilityValueConverter>();

            @set.Bind(SubmitTradeButton)
                .For(b => b.TouchUpCommand)
                .To(vm => vm.SubmitTradeButtonCommand);
            
            // Apply activates every binding declared above; without it none of them take effect.
            @set.Apply();
        }

        #endregion Bindings

        #region Styling

        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TradeOrderConfirmationMessageViewModel> set)
        {
            // With OverCurrentContext the presenting screen stays underneath, so a clear root view
            // lets it show around the dialog container.
            View.BackgroundColor = UIColor.Clear;
            ContainerView.BackgroundColor = Theme.Views.DialogContainerBackgroundColor;
            TitleLabel.TextColor = Theme.Fonts.ModalTitleLabelColor;
            TitleLabel.SetFont(Theme.Fonts.ModalTitleLabel);
            TitleLabel.ConstrainOnScreenWhenEditing = false;
            TitleLabel.SetStyleClass(ConstantsStyleClasses.ModalTitleLabel, initialise: true);
            TitleSeparatorView.BackgroundColor = Theme.Views.DialogSeparatorBackgroundColor;

            // Both buttons take their look from style classes, and StyleViews changes the cancel
            // button again further down in one case.
            SubmitTradeButton.SetStyleClass(ConstantsStyleClasses.MainModalButton, initialise: true);
            CancelButton.SetStyleClass(ConstantsStyleClasses.AlertModalCancelButton, initialise: true);

            StopLossLabel.TextColor = Theme.Fonts.DarkTextColor;
            StopLossLabel.SetStyle(ConstantsFonts.BoldSmallSystem, false);

            TakeProfitLabel.TextColor = Theme.Fonts.DarkTextColor;
            TakeProfitLabel.SetStyle(ConstantsFonts.BoldSmallSystem, false);

            // CharacterWrap lets long stop-loss and take-profit values break at any character
            // instead of only at word boundaries.
            StopLossValue.LineBreakMode = UILineBreakMode.CharacterWrap;
            StopLossValue.TextColor = Theme.Fonts.DarkTextColor;
            StopLossValue.SetStyle(ConstantsFonts.SmallSystem, false);

            TakeProfitValue.LineBreakMode = UILineBreakMode.CharacterWrap;
            TakeProfitValue.TextColor = Theme.Fonts.DarkTextColor;
            TakeProfitValue.SetStyle(ConstantsFonts.SmallSystem, false);

            InfoLabel.SetFont(Theme.Fonts.DialogText);

            //Setting styles if not availale initialy
            var isMarginTradingAllowed = ViewModel.IsMarginTradingAllowed;

            // When margin trading is allowed, the commands are set directly on the buttons as well
            // as bound. The cancel caption is then restyled to dark semibold text depending on
            // what Invert() returns for the submit button's visibility flag. When margin trading
            // is not allowed, the info label is limited to three lines.
            if (isMarginTradingAllowed)
            {
                CancelButton.TouchUpCommand = ViewModel.CancelButtonCommand;
                SubmitTradeButton.TouchUpCommand = ViewModel.SubmitTradeButtonCommand;

                if (ViewModel.SubmitTradeButtonVisible.Invert())
                {
                    CancelButton.CiLabel.TextColor = Theme.Fonts.DarkTextColor;
                    CancelButton.SetStyle(ConstantsFonts.SemiBoldSmallSystem, false);
                }
            }
            else
                InfoLabel.Lines = 3;

            SetNeedsLayout();
        }
        
        #endregion Styling

        #region Helper_Methods
        
        //Ensuring Button is in the center in case of just one Action is available
        void SetConstraints()
        {
            // Both flags are read on each layout pass, so the layout follows the view model's
            // current values rather than those seen when the view loaded.
            var isSubmitButtonVisible = ViewModel.SubmitTradeButtonVisible;
            var isCancelButtonVisible = ViewModel.CancelButtonVisible;

            // With no button visible the whole dialog view is hidden. With both visible nothing is
            // changed and the designer layout stays as it is.
            if (!isCancelButtonVisible && !isSubmitButtonVisible)
            {
                DialogView.Hidden = true;
            }
            else if (isCancelButtonVisible && !isSubmitButtonVisible)
            {
                // The visible cancel button is centred on its superview and sized to half its
                // width; for a 300-point superview it becomes 150 points wide, and the submit
                // button is hidden.
                CancelButton.CenterXAnchor.ConstraintEqualTo(CancelButton.Superview.CenterXAnchor).Active = true;
                CancelButton.WidthAnchor.ConstraintEqualTo(CancelButton.Superview.WidthAnchor, 0.5f).Active = true;
                SubmitTradeButton.Hidden = true;
            }
            else if (isSubmitButtonVisible && !isCancelButtonVisible)
            {
                // Same as the cancel case, with the roles swapped: the submit button is centred at
                // half the superview's width and the cancel button is hidden.
                SubmitTradeButton.CenterXAnchor.ConstraintEqualTo(SubmitTradeButton.Superview.CenterXAnchor).Active = true;
                SubmitTradeButton.WidthAnchor.ConstraintEqualTo(SubmitTradeButton.Superview.WidthAnchor, 0.5f).Active = true;
                CancelButton.Hidden = true;
            }
        }

        #endregion Helper_Methods

        #region Dereference_Outlets

        void ReleaseDesignerOutlets()
        {
            // Each outlet is checked for null, disposed, then set to null, so a second call skips
            // outlets that are already released.
            if (CancelButton != null)
            {
                CancelButton.Dispose();
                CancelButton = null;
            }
            if (SubmitTradeButton != null)
            {
                SubmitTradeButton.Dispose();
                SubmitTradeButton = null;
            }
            if (ContainerView != null)
            {
                ContainerView.Dispose();
                ContainerView = null;
            }
            if (AlphaView != null)
            {
                AlphaView.Dispose();
                AlphaView = null;
            }
            if (DialogView != null)
            {
                DialogView.Dispose();
                DialogView = null;
            }
            if (TitleLabel != null)
            {
                TitleLabel.Dispose();
                TitleLabel = null;
            }
            if (StopLossLabel != null)
            {
                StopLossLabel.Dispose();
                StopLossLabel = null;
            }
            if (StopLossValue != null)
            {
                StopLossValue.Dispose();
                StopLossValue = null;
            }         
            if (InfoLabel != null)
            {
                InfoLabel.Dispose();
                InfoLabel = null;
            }
            if (TakeProfitLabel != null)
            {
                TakeProfitLabel.Dispose();
                TakeProfitLabel = null;
            }
            if (TakeProfitValue != null)
            {
                TakeProfitValue.Dispose();
                TakeProfitValue = null;
            }
            if (TitleSeparatorView != null)
            {
                TitleSeparatorView.Dispose();
                TitleSeparatorView = null;
            }
            // The four layout constraint outlets are released the same way as the views.
            if (StopLossToButtonsConstraint != null)
            {
                StopLossToButtonsConstraint.Dispose();
                StopLossToButtonsConstraint = null;
            }
            if (TakeProfitToButtonsConstraint != null)
            {
                TakeProfitToButtonsConstraint.Dispose();
                TakeProfitToButtonsConstraint = null;
            }
            if (InfoLabelToButtonsConstraint != null)
            {
                InfoLabelToButtonsConstraint.Dispose();
                InfoLabelToButtonsConstraint = null;
            }
            if (InfoLabelToStopLossConstraint != null)
            {
                InfoLabelToStopLossConstraint.Dispose();
                InfoLabelToStopLossConstraint = null;
            }
        }

        #endregion Dereference_Outlets
    }
}
