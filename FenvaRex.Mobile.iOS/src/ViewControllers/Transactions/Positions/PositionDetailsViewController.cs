/*
 * Position details screen presented as a child of the shell, with its views taken from designer
 * outlets. Callers configure it through write-only setters for compact mode, NFA user, TP/SL text
 * visibility and the reloading interaction. These must be set before ViewDidLoad, because
 * HandleSlTpTextVisibility reads them there to decide which bottom-bar view to build, if any.
 * ViewDidLayoutSubviews then shows or hides that view and sets the scroll insets. Keyboard and
 * reload handlers are attached on appearance and detached on disappearance, while Bind and
 * StyleViews tie visibility, text and colours to the view model.
 */
using System;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.iOS.Services.Keyboard;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Accordion;
using FenvaRex.Mobile.iOS.ViewControllers.Transactions.Positions.Base;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.iOS.Views.Portfolio;
using FenvaRex.Mobile.Shared.Abstractions.Presentation.Trading;
using FenvaRex.Mobile.Shared.Infrastructure.Commands;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using FenvaRex.Mobile.Shared.Infrastructure.Styles;
using FenvaRex.Mobile.Shared.Infrastructure.Styles.Items;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Positions
{
    [MvxChildPresentationAttribute(ViewModelType = typeof(ShellViewModel))]
    [Foundation.Register("PositionDetailsViewController")]
    public class PositionDetailsViewController : PositionDetailsViewControllerBase<PositionDetailsViewModel>
    {
        /// <summary>
        /// It is readonly and no constructor is shown, so every keyboard step below runs only when
        /// it is non-null.
        /// </summary>
        private readonly IKeyboardStateChangedDetector _keyboardStateChangedDetector;

        /// <summary>
        /// Replaced with a fresh instance on each keyboard show or hide event.
        /// </summary>
        private KeyboardRevealViewByChangeContentOffsetController _keyboardRevealViewByController;

        /// <summary>
        /// Requested is handled by cancelling the view model's item loading.
        /// </summary>
        private ICiInteraction _reloadingItemsInteraction;
        /// <summary>
        /// HandleSlTpTextVisibility creates at most one of these two bottom-bar views, the simple
        /// text view for NFA users and the segments view otherwise. Both stay null when the TP/SL
        /// text is not shown or the NFA screen is compact.
        /// </summary>
        private SimpleTextView _simpleTextView;
        private TradeOrderSummarySegmentsView _tradeOrderSummarySegmentsView;

        /// <summary>
        /// These flags are set only through the write-only properties below and are read in
        /// ViewDidLoad, Bind and layout.
        /// </summary>
        private bool _isInCompactMode;
        private bool _isSetTpSlTextVisible;
        private bool _isNfaUser;

        [Foundation.Outlet]
        private NSLayoutConstraint AssociatedPositionLabelViewHeightConstraint { get; set; }

        [Foundation.Outlet]
        private CiLabel AssociatedPositionsLabel { get; set; }

        [Foundation.Outlet]
        private UIView AssociatedPositionsLabelView { get; set; }

        [Foundation.Outlet]
        private CiButton CancelButton { get; set; }

        [Foundation.Outlet]
        private CiSimpleChartView ChartView { get; set; }

        [Foundation.Outlet]
        private CiButton ChartFloatingButton { get; set; }

        [Foundation.Outlet]
        private CiAutoRolloverAccordionView CiAutoRolloverAccordionView { get; set; }

        [Foundation.Outlet]
        private CiStopLossAccordionView CiStopLossAccordionView { get; set; }

        [Foundation.Outlet]
        private CiTakeProfitAccordionView CiTakeProfitAccordionView { get; set; }

        [Foundation.Outlet]
        private CiButton CloseButton { get; set; }

        [Foundation.Outlet]
        private NSLayoutConstraint ConstraintChartContainerHidden { get; set; }

        [Foundation.Outlet]
        private NSLayoutConstraint ConstraintChartContainerVisible { get; set; }

        [Foundation.Outlet]
        private UIStackView DetailsStackView { get; set; }

        [Foundation.Outlet]
        private UIScrollView PositionScrollView { get; set; }

        [Foundation.Outlet]
        private NSLayoutConstraint ScrollViewToDetailsStackViewConstraint { get; set; }

        [Foundation.Outlet]
        private CiButton TryAgainButton { get; set; }

        [Foundation.Outlet]
        private UIView TryAgainView { get; set; }

        [Foundation.Outlet]
        private UIView UpdateButtonView { get; set; }

        [Foundation.Outlet]
        private CiButton UpdateOrCloseButton { get; set; }

        [Foundation.Outlet]
        private UIView ViewBottomBarContainer { get; set; }

        [Foundation.Outlet]
        private CiBanner WarningBanner { get; set; }

        /// <summary>
        /// Only the setter is public, and no shown code reads this value.
        /// </summary>
        public bool AssociatedPositionsLabelHidden { private get; set; }

        public bool IsInCompactMode { set => _isInCompactMode = value; }

        public bool IsNfaUser { set => _isNfaUser = value; }

        public bool IsSetTpSlTextVisible { set => _isSetTpSlTextVisible = value; }

        /// <summary>
        /// Assigning subscribes at once; ViewWillAppear later removes and re-adds the same handler,
        /// so it stays attached only once.
        /// </summary>
        public ICiInteraction ReloadingItemsInteraction
        {
            set
            {
                _reloadingItemsInteraction = value;
                _reloadingItemsInteraction.Requested += ReloadingItemsInteractionOnRequested;
            }
        }

        /// <summary>
        /// In compact mode the base title binding is switched off.
        /// </summary>
        protected override bool ShouldBindTitle => !_isInCompactMode;

        protected override CiButton HookChartButton => ChartFloatingButton;

        protected override NSLayoutConstraint ChartContainerHiddenConstraint => ConstraintChartContainerHidden;

        protected override NSLayoutConstraint ChartContainerVisibleConstraint => ConstraintChartContainerVisible;

        protected override CiSimpleChartView ChartContainer => ChartView;

        protected override UIStackView DetailsView => DetailsStackView;

        /// <summary>
        /// Compact mode only reserves scroll space, and only once a bottom view exists;
        /// otherwise the bar is hidden when neither view was created.
        /// </summary>
        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();

            if (_isInCompactMode)
            {
                // This is the compact case where a bottom view exists. The bar is laid out first
                // so its size is current, and the scroll view gets a bottom inset of
                // CompactTextViewContentViewHeight minus TextViewVisibleHeight. For example, with
                // values of 120 and 40 the scroll view would gain 80 points of bottom inset.
                if (_simpleTextView != null || _tradeOrderSummarySegmentsView != null)
                {
                    ViewBottomBarContainer.LayoutIfNeeded();
                    PositionScrollView.ContentInset = new UIEdgeInsets(0, 0, CompactTextViewContentViewHeight - TextViewVisibleHeight, 0);
                }
            }
            else
            {
                // Non-compact: a bar with no view to host is hidden.
                if (_simpleTextView == null && _tradeOrderSummarySegmentsView == null)
                {
                    ViewBottomBarContainer.Hidden = true;
                }

                // The simple text view wins if both exist; otherwise the segments view is shown.
                if (_simpleTextView != null)
                {
                    _simpleTextView.Hidden = false;
                    if (_tradeOrderSummarySegmentsView != null)
                    {
                        _tradeOrderSummarySegmentsView.Hidden = true;
                    }
                }
                else if (_tradeOrderSummarySegmentsView != null)
                {
                    _tradeOrderSummarySegmentsView.Hidden = false;
                }
            }
            // This forces an immediate layout pass, so the inset and visibility changes above take
            // effect in this cycle.
            PositionScrollView.SetNeedsLayout();
            PositionScrollView.LayoutIfNeeded();
        }

        /// <summary>
        /// Unsubscribing here pairs with subscribing again in ViewWillAppear, so the handlers are
        /// attached whenever the view comes back.
        /// </summary>
        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            // It can be null when no interaction was ever assigned.
            if (_reloadingItemsInteraction != null)
            {
                _reloadingItemsInteraction.Requested -= ReloadingItemsInteractionOnRequested;
            }

            if (_keyboardStateChangedDetector != null)
            {
                _keyboardStateChangedDetector.KeyboardShown -= KeyboardStateChangedDetectorOnKeyboardShown;
                _keyboardStateChangedDetector.KeyboardHidden -= KeyboardStateChangedDetectorOnKeyboardHidden;
            }
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Removing the handler before adding it keeps one subscription, even when the setter
            // or ViewDidLoad already attached it.
            if (_reloadingItemsInteraction != null)
            {
                _reloadingItemsInteraction.Requested -= ReloadingItemsInteractionOnRequested;
                _reloadingItemsInteraction.Requested += ReloadingItemsInteractionOnRequested;
            }

            if (_keyboardStateChangedDetector != null)
            {
                _keyboardStateChangedDetector.KeyboardShown -= KeyboardStateChangedDetectorOnKeyboardShown;
                _keyboardStateChangedDetector.KeyboardHidden -= KeyboardStateChangedDetectorOnKeyboardHidden;
                _keyboardStateChangedDetector.KeyboardShown += KeyboardStateChangedDetectorOnKeyboardShown;
                _keyboardStateChangedDetector.KeyboardHidden += KeyboardStateChangedDetectorOnKeyboardHidden;
            }

            // The interaction is raised on every appearance, after its handler has been attached.
            _reloadingItemsInteraction?.Raise();
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // This must run before the outlets are changed below. It reads the flags set by
            // callers and may add a view to the bottom bar along with its binding set.
            HandleSlTpTextVisibility();

            // NFA users do not get the associated-positions label and its container, which are
            // removed from the view hierarchy. Bind still sets the label's text colour for NFA
            // users.
            if (_isNfaUser)
            {
                AssociatedPositionsLabel.RemoveFromSuperview();
                AssociatedPositionsLabelView.RemoveFromSuperview();
            }

            // This first subscription is undone and redone in ViewWillAppear, so each handler
            // stays attached once.
            if (_keyboardStateChangedDetector != null)
            {
                _keyboardStateChangedDetector.KeyboardShown += KeyboardStateChangedDetectorOnKeyboardShown;
                _keyboardStateChangedDetector.KeyboardHidden += KeyboardStateChangedDetectorOnKeyboardHidden;
            }

            AssociatedPositionsLabel?.SetStyle(StyleConfiguration.Instance.StyleFor<ModalHeaderLabelStyle>(ModalHeaderLabelStyle.DefaultName));

            // Hide the chart view if needed
            if (!_chartFeatureService.IsChartFeatureEnabled)
            {
                ChartView.RemoveFromSuperview();
            }

            // The cast is needed because the binding expression reads Warning from the concrete
            // view model type.
            WarningBanner.SetBinding(warning => ((PositionDetailsViewModel)ViewModel).Warning);
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PositionDetailsViewModel> set)
        {
            base.Bind(set);

            // The retry view and the update view are bound to the same flag, one directly and one
            // through an inverse converter, so exactly one of them is visible.
            set.Bind(TryAgainButton)
               .To(vm => vm.TryAgainCommand);

            set.Bind(TryAgainView)
               .For(v => v.BindVisibility())
               .To(vm => vm.IsTryAgainButtonVisible);

            set.Bind(UpdateButtonView)
               .For(c => c.BindVisibility())
               .To(vm => vm.IsTryAgainButtonVisible)
               .WithConversion(new BooleanInverseValueConverter());

            set.Bind(AssociatedPositionsLabelView)
               .For(v => v.BindVisibility())
               .To(vm => vm.AssociatedPositionsLabelVisibility);

            // The label's height constraint follows the same visibility flag, converted to a float
            // with the shown-height constant passed as the converter parameter.
            set.Bind(AssociatedPositionLabelViewHeightConstraint)
               .For(c => c.Constant)
               .To(vm => vm.AssociatedPositionsLabelVisibility)
               .WithConversion(new BooleanToNFloatValueConverter(), AssociatedPositionIndicatorViewHeightShown);

            set.Bind(PositionScrollView).For(v => v.BindHidden()).To(nameof(PositionScrollView.Subviews.Length))
               .WithConversion(new CountToHiddenValueConverter());

            // NFA users take only a subtitle colour from the platform scheme; everyone else gets
            // both the label text and its colour from the view model.
            if (_isNfaUser)
            {
                set.Bind(AssociatedPositionsLabel)
                   .For(l => l.TextColor)
                   .To(vm => vm.Platform.ColorSchemeColor(ColorSchemeTypes.SubTitle));
            }
            else
            {
                set.Bind(AssociatedPositionsLabel)
                   .For(l => l.Text)
                   .To(vm => vm.AssociatedPositionsLabelText);

                set.Bind(AssociatedPositionsLabel)
                   .For(l => l.TextColor)
                   .To(vm => vm.AssociatedPositionsTextColor);
            }
        }

        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PositionDetailsViewModel> set)
        {
            // The root view and the associated-positions container share the BackgroundLite
            // colour, and the cancel button takes the platform's account-settings button style.
            set.Bind(View)
               .For(v => v.BindBackgroundColor())
               .To(vm => vm.Platform.ColorSchemeColor(ColorSchemeTypes.BackgroundLite));

            set.Bind(CancelButton)
               .For(v => v.BindStyle())
               .To(vm => vm.Platform.StyleName(StyleThemeTypes.AccountSettingsButton, StyleThemeGroupTypes.Buttons));

            set.Bind(AssociatedPositionsLabelView)
               .For(v => v.BindBackgroundColor())
               .To(vm => vm.Platform.ColorSchemeColor(ColorSchemeTypes.BackgroundLite));
        }

        protected override void InitializeDetailsStackView()
        {
            base.InitializeDetailsStackView();

            // The three accordions are adjusted together first, then each one is set up the same
            // way: reset to the Expander style with the view model's title, its visibility bound
            // to its own sub-view-model's IsVisible, and bound to that sub-view-model.
            ViewHelper.AdjustPositionDetailViews(CiAutoRolloverAccordionView, CiStopLossAccordionView, CiTakeProfitAccordionView);

            var positionDetailViewModel = (PositionDetailsViewModel)ViewModel;

            CiAutoRolloverAccordionView.StackViewContainerControl.ResetView(PositionStyle.Expander, positionDetailViewModel.Title);
            CiAutoRolloverAccordionView.StackViewContainerControl.BindStackViewVisibility(vm => vm.AutoRolloverCostViewModel.IsVisible);
            CiAutoRolloverAccordionView.BindTo(positionDetailViewModel.AutoRolloverCostViewModel);
            // ApplicationHasCqgPermission is true exactly when IsCqgApplication is false; the same
            // value is set on all three accordions.
            CiAutoRolloverAccordionView.ApplicationHasCqgPermission = !positionDetailViewModel.ApplicationInfoService.IsCqgApplication;

            CiStopLossAccordionView.StackViewContainerControl.ResetView(PositionStyle.Expander, positionDetailViewModel.Title);
            CiStopLossAccordionView.StackViewContainerControl.BindStackViewVisibility(vm => vm.StopLossViewModel.IsVisible);
            CiStopLossAccordionView.BindTo(positionDetailViewModel.StopLossViewModel);
            CiStopLossAccordionView.ApplicationHasCqgPermission = !positionDetailViewModel.ApplicationInfoService.IsCqgApplication;

            CiTakeProfitAccordionView.StackViewContainerControl.ResetView(PositionStyle.Expander, positionDetailViewModel.Title);
            CiTakeProfitAccordionView.StackViewContainerControl.BindStackViewVisibility(vm => vm.ProfitLimitViewModel.IsVisible);
            CiTakeProfitAccordionView.BindTo(positionDetailViewModel.ProfitLimitViewModel);
            CiTakeProfitAccordionView.ApplicationHasCqgPermission = !positionDetailViewModel.ApplicationInfoService.IsCqgApplication;

            // The close button takes the platform's minimal close-button style, looked up in the
            // shared style configuration.
            CloseButton.SetStyle(
                StyleConfiguration.Instance.StyleFor<CiButtonStyle>(
                    ((PositionDetailsViewModel)ViewModel).Platform.StyleName(
                        StyleThemeTypes.MinimalCloseButton,
                        StyleThemeGroupTypes.Buttons)));
        }

        private void ReloadingItemsInteractionOnRequested(object sender, System.EventArgs e)
        {
            // Any reload request cancels the view model's item loading; the sender and arguments
            // are ignored.
            ViewModel.CancelLoadingItemsCommand.Execute();
        }

        private void HandleSlTpTextVisibility()
        {
            // Branches are checked in order. An NFA user in compact mode builds no view, and the
            // bar's visibility follows the TP/SL flag. An NFA user with TP/SL text gets a simple
            // text view. Any other user with TP/SL text gets the segments view, compact or not.
            // Everyone else gets a hidden bar. For example, a compact non-NFA user with the text
            // visible gets the segments view, so layout then adds the compact inset.
            if (_isNfaUser && _isInCompactMode)
            {
                ViewBottomBarContainer.Hidden = _isSetTpSlTextVisible ? false : true;
            }
            else if (_isNfaUser && _isSetTpSlTextVisible)
            {
                _simpleTextView = SimpleTextView.LoadFromNib(string.Empty);
                _simpleTextView.Style = AppStyle.TextViewStyles.PositionsSlTpWarningTextView;

                // Each creation branch builds and applies its own binding set, after the view
                // exists and before it is added to the bar.
                var viewSet = this.CreateBindingSet<IMvxBindingContextOwner, PositionDetailsViewModel>();
                SetBindingForErrorRelatedControls(viewSet);
                viewSet.Apply();

                // The view is added to the bar first and then sized, since its height is stretched
                // to fill the bar.
                ViewBottomBarContainer.AddSubview(_simpleTextView);
                _simpleTextView.AdjustContentHeightToFullSuperViewHeight();
            }
            else if (_isSetTpSlTextVisible)
            {
                _tradeOrderSummarySegmentsView = TradeOrderSummarySegmentsView.CreateInstance(string.Empty);
                _tradeOrderSummarySegmentsView.Style = AppStyle.TextViewStyles.PositionsSlTpWarningTextView;
                _tradeOrderSummarySegmentsView.BannerText.ConvertEntitiesToFormattedText();

                var viewSet = this.CreateBindingSet<IMvxBindingContextOwner, PositionDetailsViewModel>();
                SetBindingForErrorRelatedControls(viewSet);
                viewSet.Apply();

                ViewBottomBarContainer.AddSubview(_tradeOrderSummarySegmentsView);
                _tradeOrderSummarySegmentsView.AdjustContentHeightToFullSuperViewHeight();

                // Label line heights are adjusted only after the view is in the bar and sized.
                _tradeOrderSummarySegmentsView.AutoSubstituteLabelLineHeightToCompensateForFonts();
            }
            else
            {
                ViewBottomBarContainer.Hidden = true;
            }
        }

        /// <summary>
        /// Both creation branches use this method; at call time only the view built in the calling
        /// branch is non-null.
        /// </summary>
        private void SetBindingForErrorRelatedControls(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PositionDetailsViewModel> set)
        {
            // The bar's visibility follows the error-message flag, so once bound the bar is shown
            // only while the view model reports a limits error.
            set.Bind(ViewBottomBarContainer)
               .For(v => v.BindVisibility())
               .To(vm => vm.ErrorLimitsViewModel.ErrorMessageVisibility);

            set.Bind(_simpleTextView)
               .For(v => v.BindText())
               .To(vm => vm.ErrorLimitsViewModel.ErrorMessageText);

            set.Bind(_simpleTextView)
               .For(v => v.BindTextColor())
               .To(vm => vm.Platform.ColorSchemeColor(ColorSchemeTypes.Banner_Visuals));

            // The segments view takes its banner text and IsVisible from the same error message
            // and flag.
            set.Bind(_tradeOrderSummarySegmentsView)
               .For(b => b.BannerText)
               .To(vm => vm.ErrorLimitsViewModel.ErrorMessageText);

            set.Bind(_tradeOrderSummarySegmentsView)
               .For(b => b.IsVisible)
               .To(vm => vm.ErrorLimitsViewModel.ErrorMessageVisibility);
        }

        private void KeyboardStateChangedDetectorOnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            // A new controller removes the content offset that the keyboard-shown handler applied
            // to the root view.
            _keyboardRevealViewByController = new KeyboardRevealViewByChangeContentOffsetController();
            _keyboardRevealViewByController.RemoveContentOffsetFromView(_keyboardStateChangedDetector, View, e);
        }

        private void KeyboardStateChangedDetectorOnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            // The scroll view is laid out first, so the offset for the keyboard is computed
            // against current frames.
            PositionScrollView.LayoutIfNeeded();

            _keyboardRevealViewByController = new KeyboardRevealViewByChangeContentOffsetController();
            _keyboardRevealViewByController.ContentOffsetForView(_keyboardStateChangedDetector, View, e);
        }

        private void ReleaseDesignerOutlets()
        {
            // Each outlet is disposed and then nulled. The null-conditional calls let outlets that
            // are already released, such as the chart view removed in ViewDidLoad and disposed
            // here, pass through without error.
            AssociatedPositionLabelViewHeightConstraint?.Dispose();
            AssociatedPositionLabelViewHeightConstraint = null;
            AssociatedPositionsLabel?.Dispose();
            AssociatedPositionsLabel = null;
            AssociatedPositionsLabelView?.Dispose();
            AssociatedPositionsLabelView = null;
            CancelButton?.Dispose();
            CancelButton = null;
            ChartView?.Dispose();
            ChartView = null;
            ChartFloatingButton?.Dispose();
            ChartFloatingButton = null;
            CiAutoRolloverAccordionView?.Dispose();
            CiAutoRolloverAccordionView = null;
            CiStopLossAccordionView?.Dispose();
            CiStopLossAccordionView = null;
            CiTakeProfitAccordionView?.Dispose();
            CiTakeProfitAccordionView = null;
            CloseButton?.Dispose();
            CloseButton = null;
            ConstraintChartContainerHidden?.Dispose();
            ConstraintChartContainerHidden = null;
            ConstraintChartContainerVisible?.Dispose();
            ConstraintChartContainerVisible = null;
            DetailsStackView?.Dispose();
            DetailsStackView = null;
            PositionScrollView?.Dispose();
            PositionScrollView = null;
            ScrollViewToDetailsStackViewConstraint?.Dispose();
            ScrollViewToDetailsStackViewConstraint = null;
            TryAgainButton?.Dispose();
            TryAgainButton = null;
            TryAgainView?.Dispose();
            TryAgainView = null;
            UpdateButtonView?.Dispose();
            UpdateButtonView = null;
            UpdateOrCloseButton?.Dispose();
            UpdateOrCloseButton = null;
            ViewBottomBarContainer?.Dispose();
            ViewBottomBarContainer = null;
            WarningBanner?.Dispose();
            WarningBanner = null;
        }
    }
}
