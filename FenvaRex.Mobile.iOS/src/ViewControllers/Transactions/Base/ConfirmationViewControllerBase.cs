/*
 * Provides the shared screen behind transaction confirmations: a market chart controller with a
 * table of result details, two action buttons, a close button and a floating chart button, all
 * supplied by subclasses through abstract properties. BeforeBinding applies colors and button
 * styles, Bind connects the title, subtitle, details table and commands to the view model, and
 * StyleViews sets up self-sizing rows. Between ViewWillAppear and ViewWillDisappear the controller
 * listens for keyboard changes and Done taps, removing the same handlers it added. After each
 * layout pass it decides whether the simple execution text or the table claims the space below the
 * details.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;
using FenvaRex.Mobile.iOS.Animations.Animators.Base;
using FenvaRex.Mobile.iOS.Services.Keyboard;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Charts;
using Foundation;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Base
{
    /// <summary>
    /// TViewModel must be a confirmation view model for the same TResult and TResultPO, and must
    /// also act as a chart container so the inherited chart controller can bind to it.
    /// </summary>
    public abstract class ConfirmationViewControllerBase<TViewModel, TResult, TResultPO> : MarketSimpleChartViewControllerBase<TViewModel>
        where TViewModel : ConfirmationViewModelBase<TResult, TResultPO>, IChartContainerViewModelBase
        where TResult : ITransactionResultBase, IMarketHolder
        where TResultPO : ISubscriber
    {
        #region Members

        /// <summary>
        /// Source of keyboard show and hide events; its handlers are attached in ViewWillAppear and
        /// detached in ViewWillDisappear.
        /// </summary>
        private readonly IKeyboardStateChangedDetector _keyboardStateChangedDetector;

        /// <summary>
        /// Created on the first keyboard show and reused for every later show and hide event.
        /// </summary>
        private KeyboardRevealViewByChangeContentOffsetController _keyboardRevealViewByController;

        private bool _isInCompactMode;
        /// <summary>
        /// Set through IsSetTpSlTextVisible and read on each layout pass to choose between the
        /// simple text and the table.
        /// </summary>
        private bool _isSetTpSlTextVisible;
        private Views.SimpleTextView _simpleTextView;

        #endregion

        #region Properties

        /// <summary>
        /// Subclasses supply these views and the constraint, which the styling, binding and layout
        /// code below uses directly.
        /// </summary>
        protected abstract UITableView ConfirmationTableView { get; }

        protected abstract CiButton DoneOrCancelButtonBase { get; }

        protected abstract CiButton ViewPortfolioOrUpdateButtonBase { get; }

        protected abstract UIView BaseButtonsBackgroundView { get; }

        protected abstract UIButton BaseCloseButton { get; }

        protected abstract CiButton BaseChartFloatingButton { get; }

        protected abstract NSLayoutConstraint BaseTableViewToDetailsStackViewConstraint { get; }

        /// <summary>
        /// Write-only: forwards the value to the market details view and keeps a copy in the field.
        /// </summary>
        public bool IsInCompactMode { [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            base.MarketDetailsView.IsInCompactMode = value; _isInCompactMode = value;
        }
        }

        public bool IsSetTpSlTextVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isSetTpSlTextVisible = value; }
        }

        /// <summary>
        /// Assigning a view also sets its text to the localized execution label, so the text is in
        /// place as soon as the view is assigned.
        /// </summary>
        protected Views.SimpleTextView SimpleTextView { get { return _simpleTextView; } [MethodImpl(MethodImplOptions.NoInlining)]
        set { _simpleTextView = value; value.Text = CommonStrings.TradeScreenExecutionSimpleTextLabel; }
        }

        /// <summary>
        /// Runs after every layout pass, so the simple text and constraint priority follow changes
        /// in the table's visible rows; SimpleTextView and the constraint must be assigned by then.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();

            HandleSlTpTextVisibility();
        }

        #endregion

        #region Lifecycle

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            // The detector only reports changes between appearing and disappearing; the handlers
            // are added on every appearance and removed on every disappearance.
            _keyboardStateChangedDetector?.Start();
            _keyboardStateChangedDetector.KeyboardShown += KeyboardStateChangedDetectorOnKeyboardShown;
            _keyboardStateChangedDetector.KeyboardHidden += KeyboardStateChangedDetectorOnKeyboardHidden;
            // A Done tap dismisses this controller in addition to running the ExitScreenCommand
            // bound in Bind.
            DoneOrCancelButtonBase.TouchUpInside += DoneOrUpdateButtonBaseOnTouchUpInside;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);
            // Mirrors ViewWillAppear step for step so repeated appearances do not stack duplicate
            // handlers.
            _keyboardStateChangedDetector?.Stop();
            _keyboardStateChangedDetector.KeyboardShown -= KeyboardStateChangedDetectorOnKeyboardShown;
            _keyboardStateChangedDetector.KeyboardHidden -= KeyboardStateChangedDetectorOnKeyboardHidden;
            DoneOrCancelButtonBase.TouchUpInside -= DoneOrUpdateButtonBaseOnTouchUpInside;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
        }

        #endregion

        #region View Binding

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            BaseButtonsBackgroundView.BackgroundColor = Colors.SecondaryBackgroundLightGreyColor;
            BaseFloatingButtonsStackView.BackgroundColor = Colors.ClearColor;
            ConfirmationTableView.BackgroundColor = Colors.SecondaryBlueColor;
            ConfirmationTableView.SeparatorColor = Colors.SecondaryBackgroundLightGreyColor.ColorWithAlpha(.3f);
            DoneOrCancelButtonBase.SecondaryStyle();
            ViewPortfolioOrUpdateButtonBase.PrimaryStyle();
            BaseChartFloatingButton.BackgroundColor = Colors.ClearColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.Bind(set);

            // The floating buttons stack is shown or hidden from IsQuoteValid, converted through
            // the visibility converter with an inverted-bool parameter.
            set.Bind(BaseFloatingButtonsStackView).WithConversion(Converters.BoolVisibilityConverter, ValueConverters.InvertBool()).For(v => v.BindHidden()).To(vm => vm.IsQuoteValid);

            base.BindTitleLabel(set);
            base.BindSubtitleLabel(set);
            // isPositionView is fixed to true for every confirmation screen.
            BindDetailsTable(set, isPositionView: true);

            set.Bind(DoneOrCancelButtonBase).To(vm => vm.ExitScreenCommand);
            set.Bind(ViewPortfolioOrUpdateButtonBase).To(vm => vm.ConfirmActionCommand);
            // The close button and DoneOrCancel both run ExitScreenCommand, while
            // ViewPortfolioOrUpdate runs ConfirmActionCommand.
            set.Bind(BaseCloseButton).To(vm => vm.ExitScreenCommand);

            // Apply comes after every binding, including those added by base.Bind and the title
            // and subtitle helpers, is registered in the set.
            set.Apply();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.StyleViews(set);
            // An estimate of 44 points combined with AutomaticDimension lets each row size itself
            // to its content.
            ConfirmationTableView.EstimatedRowHeight = 44;
            ConfirmationTableView.RowHeight = UITableView.AutomaticDimension;
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoneOrUpdateButtonBaseOnTouchUpInside(object sender, EventArgs e)
        {
            DismissViewController(true, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KeyboardStateChangedDetectorOnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            // The reveal controller is built once, taking View and the floating buttons' frame
            // value as it is at the first keyboard show.
            _keyboardRevealViewByController = _keyboardRevealViewByController ?? new KeyboardRevealViewByChangeContentOffsetController(View, BaseFloatingButtonsStackView.Frame);
            _keyboardRevealViewByController.KeyboardToggle(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KeyboardStateChangedDetectorOnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            // If the keyboard hides before it was ever shown, no controller exists yet and the
            // event is ignored.
            _keyboardRevealViewByController?.KeyboardToggle(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSlTpTextVisibility()
        {
            // Only an empty array counts as no visible rows; a null IndexPathsForVisibleRows gives
            // false, since null == 0 is false.
            var isInvalid = ConfirmationTableView.IndexPathsForVisibleRows?.Length == 0;
            var shouldShowSimpleText = !_isSetTpSlTextVisible || isInvalid;
            // Example: with the TP/SL flag false, or with no visible rows, the simple text shows
            // and the table-to-details constraint gets priority 999; otherwise it drops to 750 so
            // constraints of higher priority can override it.
            BaseTableViewToDetailsStackViewConstraint.Priority = shouldShowSimpleText ? 999 : 750;

            // The view is hidden exactly when shouldShowSimpleText is false.
            SimpleTextView.Hidden = !shouldShowSimpleText;
        }
    }
}
