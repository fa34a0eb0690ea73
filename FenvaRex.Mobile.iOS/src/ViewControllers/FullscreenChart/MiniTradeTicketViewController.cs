/*
 * Presents a compact trade ticket as a child view. The user chooses a market direction, enters
 * order or trade values and places the trade; the ticket then moves through quote, confirmation
 * and error states. Almost every visible state comes from bindings in Bind, which splits the work
 * across helpers for the values panel, the unable-to-trade panel, the confirmation panel, the
 * bottom actions and the quote views. Most of these map a Display flag to Hidden through
 * BoolInverseConverter. Two setter-only properties let the controller react in code:
 * CurrentSegment rewrites the quote banner text, and ConfirmationViewHidden feeds the foreground
 * handler. That handler runs on each appearance and on each return to the foreground while the
 * view is shown.
 */
using System;
using FenvaRex.Mobile.Core.DataModels.SolriroCoreBridge;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ValueConverters;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Lifecycle;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.AttributedText;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Localization;
using FenvaRex.Mobile.Shared.Abstractions.Constants;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.FullscreenChart
{
    [MvxChildPresentation]
    [Register(nameof(MiniTradeTicketViewController))]
    public class MiniTradeTicketViewController : ViewControllerBase<MiniTradeTicketViewModel>
    {
        /// <summary>
        /// Last market direction pushed in by the CurrentSegment binding.
        /// </summary>
        private TransactionGeneralType _currentSegment;
        /// <summary>
        /// Mirror of the view model's ConfirmationViewHidden. Only
        /// AppDelegateOnAppEnteredForeground reads it, to decide whether the confirmation view may
        /// be shown again.
        /// </summary>
        private bool _confirmationViewHidden;

        /// <summary>
        /// Write-only binding target. Each new direction rebuilds the QuoteInfoView banner from the
        /// GuaranteedPositionAccepted format with the enum's name inserted, so QuoteInfoView must
        /// already be loaded when the binding fires.
        /// </summary>
        public TransactionGeneralType CurrentSegment
        {
            set
            {
                _currentSegment = value;
                QuoteInfoView.Text = string.Format(AppStrings.GuaranteedPositionAccepted, _currentSegment.GetEnumName());
            }
        }

        public bool ConfirmationViewHidden
        {
            set => _confirmationViewHidden = value;
        }

        [Outlet]
        CiButton AcceptQuoteButton { set; get; }
        [Outlet]
        CiButton AddFundsButton { set; get; }
        [Outlet]
        CiButton AdjustAmountButton { set; get; }
        [Outlet]
        CiButton CancelButton { set; get; }
        [Outlet]
        CiButton CancelQuoteButton { set; get; }
        [Outlet]
        CiButton CancelQuoteRequestButton { set; get; }
        [Outlet]
        UIView ConfirmationView { set; get; }
        /// <summary>
        /// Bound to the view model in BindConfirmationViews, and also reset to 0 directly by the
        /// foreground handler.
        /// </summary>
        [Outlet]
        NSLayoutConstraint ConfirmationViewBottomConstraint { set; get; }
        [Outlet]
        CiButton DoneButton { set; get; }
        [Outlet]
        CiBanner ErrorView { set; get; }
        /// <summary>
        /// Bound to WarningViewHeight, but the foreground handler can overwrite it with
        /// QuoteHelper.ErrorMessageViewExpandedHeight until the bound value changes again.
        /// </summary>
        [Outlet]
        NSLayoutConstraint ErrorViewHeightConstraint { set; get; }
        [Outlet]
        CiButton MarketClosedButton { set; get; }
        [Outlet]
        CiMarketDirectionSegmentedControlView MarketDirectionSegmentedControl { set; get; }
        [Outlet]
        UIView OnQuoteAcceptedActions { set; get; }
        [Outlet]
        CiDecimalTextInput OrderAmountDecimalTextField { set; get; }
        [Outlet]
        CiDecimalTextInput OrderPriceDecimalTextField { set; get; }
        [Outlet]
        UIView OrderValuesView { set; get; }
        [Outlet]
        CiButton PlaceTradeButton { set; get; }
        [Outlet]
        UIView QuoteBottomBarButtons { set; get; }
        [Outlet]
        CiBanner QuoteInfoView { set; get; }
        [Outlet]
        UIView QuoteUIBlockerView { set; get; }
        [Outlet]
        NSLayoutConstraint QuoteViewHeightConstraint { set; get; }
        [Outlet]
        NSLayoutConstraint QuoteViewTopConstraint { set; get; }
        [Outlet]
        CiDecimalTextInput TradeAmountDecimalTextField { set; get; }
        [Outlet]
        UITableView TradeConfirmationTableView { set; get; }
        [Outlet]
        UIView TradeValuesView { set; get; }
        [Outlet]
        NSLayoutConstraint TradeViewBottomContainer { set; get; }
        [Outlet]
        CiButton TryAgainButton { set; get; }
        [Outlet]
        UIView UIBlockerView { set; get; }
        [Outlet]
        CiButton UnableToTradeButton { set; get; }
        [Outlet]
        CiLabel UnableToTradeLabel { set; get; }
        [Outlet]
        UIView UnableToTradeView { set; get; }
        [Outlet]
        UIView ValuesView { set; get; }
        [Outlet]
        UIView ViewAddAdjustButtons { set; get; }
        [Outlet]
        UIView ViewCancelTryAgainButtons { set; get; }
        [Outlet]
        CiButton ViewPositionButton { set; get; }

        public override void ViewDidAppear(bool animated)
        {
            // Runs the foreground handler once straight away, so the layout is restored on every
            // appearance and not only after a return from the background, then subscribes for
            // later returns.
            AppDelegateOnAppEnteredForeground(this, null);
            AppDelegateScope.AppEnteredForeground += AppDelegateOnAppEnteredForeground;
            base.ViewDidAppear(animated);
        }

        public override void ViewDidDisappear(bool animated)
        {
            // Balances the subscription made in ViewDidAppear. As a result, the handler does not
            // run while the ticket is off screen, and repeated appearances do not stack handlers.
            AppDelegateScope.AppEnteredForeground -= AppDelegateOnAppEnteredForeground;
            base.ViewDidDisappear(animated);
        }

        public override void DidMoveToParentViewController(UIViewController parent)
        {
            base.DidMoveToParentViewController(parent);
            // A null parent means the controller is being removed from its parent; its own view
            // then supplies the width.
            if (parent == null)
                parent = this;
            // Frame is a struct, so this test fails only when View is null.
            if (View?.Frame != null)
                ViewModel.ParentWidth = parent.View.Frame.Width;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MiniTradeTicketViewModel> set)
        {
            set.Bind(this).For(v => v.Presented).To(vm => vm.Presented);
            set.Bind(this).For(v => v.CurrentSegment).To(vm => vm.CurrentSegment);
            // These three bindings feed the setter-only properties; CurrentSegment is bound again
            // to the same source in BindValuesView.
            set.Bind(this).For(v => v.ConfirmationViewHidden).To(vm => vm.ConfirmationViewHidden);

            BindValuesView(set);
            BindUnableToTradeView(set);
            BindConfirmationViews(set);
            BindBottomActions(set);
            BindQuotesViews(set);
        }

        /// <summary>
        /// AddFundsButton, AdjustAmountButton and QuoteInfoView each receive two style calls in
        /// this method, and several small buttons are styled again in SetStyleForConfirmationViews.
        /// The calls are applied in the order written.
        /// </summary>
        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MiniTradeTicketViewModel> set)
        {
            SetStyle(PlaceTradeButton, CiButtonStyle.PrimaryPositive);
            SetStyle(CancelButton, CiButtonStyle.SecondaryNeutral);
            SetStyle(AddFundsButton, CiButtonStyle.SecondaryNeutral);
            SetStyle(AdjustAmountButton, CiButtonStyle.SecondaryNeutral);
            SetStyle(TryAgainButton, CiButtonStyle.PrimaryPositive);
            SetStyle(UnableToTradeButton, CiButtonSmallStyle.Primary);
            SetButtonSmallStyle(AcceptQuoteButton, CiButtonSmallStyle.PrimaryPositive);
            SetButtonSmallStyle(CancelQuoteButton, CiButtonSmallStyle.SecondaryNeutral);
            SetButtonSmallStyle(DoneButton, CiButtonSmallStyle.PrimaryPositive);
            SetButtonSmallStyle(CancelQuoteRequestButton, CiButtonSmallStyle.SecondaryNeutral);
            SetButtonSmallStyle(ViewPositionButton, CiButtonSmallStyle.Tertiary);
            SetStyle(MarketDirectionSegmentedControl, CiSegmentedControlStyle.TransactionGeneral);
            SetCiBannerStyle(ErrorView, CiBannerStyle.Error);
            SetCiBannerStyle(QuoteInfoView, CiBannerStyle.ValueByColor, ColorConstants.Colors.Positive);
            SetCiBannerStyle(QuoteInfoView, CiBannerStyle.NeutralIcon);
            SetStyle(AddFundsButton, CiButtonStyle.SecondaryPositive);
            SetButtonSmallStyle(AdjustAmountButton, CiButtonSmallStyle.Secondary);
        }

        private void BindValuesView(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MiniTradeTicketViewModel> set)
        {
            // The whole values panel is hidden while DisplayValuesView is false; the foreground
            // handler checks the same flag.
            set.Bind(ValuesView).For(v => v.Hidden).To(vm => vm.DisplayValuesView).WithConversion(new BoolInverseConverter());

            // Set market direction selection index
            set.Bind(this).For(v => v.CurrentSegment).To(vm => vm.CurrentSegment);
            // The segmented control and this controller's CurrentSegment share one source, so a
            // change of direction also rewrites the quote banner text.
            set.Bind(MarketDirectionSegmentedControl).For(v => v.SelectedSegment).To(vm => vm.CurrentSegment);

            // Set order and trade value fields
            set.Bind(OrderPriceDecimalTextField).For(v => v.Text).To(vm => vm.OrderEnteredPrice);
            // Each decimal field pairs its text with a minimum-value error message from the view
            // model.
            set.Bind(OrderPriceDecimalTextField).For(v => v.Error).To(vm => vm.OrderPriceDisplayMinimumError);
            set.Bind(OrderAmountDecimalTextField).For(v => v.Text).To(vm => vm.OrderEnteredAmount);
            set.Bind(OrderAmountDecimalTextField).For(v => v.Error).To(vm => vm.OrderAmountDisplayMinimumError);
            set.Bind(TradeAmountDecimalTextField).For(v => v.Text).To(vm => vm.TradeEnteredAmount);
            set.Bind(TradeAmountDecimalTextField).For(v => v.Error).To(vm => vm.TradeValueDisplayMinimumError);

            // Set control visibility
            set.Bind(MarketClosedButton).For(v => v.Hidden).To(vm => vm.IsMarketOpen).WithConversion(new BoolConverter());
            // The closed button and the place-trade button use opposite converters on IsMarketOpen,
            // so exactly one is shown, and both take their title from
            // PlaceTradeButtonState.
            set.Bind(PlaceTradeButton).For(v => v.Hidden).To(vm => vm.IsMarketOpen).WithConversion(new BoolInverseConverter());

            // Set buttons text
            set.Bind(MarketClosedButton).For(v => v.TitleString).To(vm => vm.PlaceTradeButtonState).WithConversion<TransactionButtonStateConverter>();
            set.Bind(PlaceTradeButton).For(v => v.TitleString).To(vm => vm.PlaceTradeButtonState).WithConversion<TransactionButtonStateConverter>();

            // Set variable constraints
            set.Bind(QuoteViewHeightConstraint).For(v => v.Constant).To(vm => vm.ViewHeight);
            // The height and top offset of the quote area follow ViewHeight and ViewTop, so the
            // view model changes the layout by updating those values.
            set.Bind(QuoteViewTopConstraint).For(v => v.Constant).To(vm => vm.ViewTop);

            // Set controls actions
            set.Bind(PlaceTradeButton).To(vm => vm.PlaceTransactionCommand);
            // This Cancel uses the same CancelCommand as both quote cancel buttons in
            // BindBottomActions.
            set.Bind(CancelButton).To(vm => vm.CancelCommand);
            set.Bind(AddFundsButton).To(vm => vm.AddFundsCommand);
            set.Bind(AdjustAmountButton).To(vm => vm.AdjustAmountCommand);
        }

        private void BindUnableToTradeView(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MiniTradeTicketViewModel> set)
        {
            // The panel is shown only while DisplayUnableToTradeView is true.
            set.Bind(UnableToTradeView).For(v => v.Hidden).To(vm => vm.DisplayUnableToTradeView).WithConversion(new BoolInverseConverter());

            // Set control visibility
            set.Bind(TryAgainButton).For(v => v.Hidden).To(vm => vm.IsMarketOpen).WithConversion(new BoolConverter());
            // TryAgainButton and UnableToTradeButton take opposite converters on IsMarketOpen, so
            // exactly one of them is visible at a time.
            set.Bind(UnableToTradeButton).For(v => v.Hidden).To(vm => vm.IsMarketOpen).WithConversion(new BoolInverseConverter());

            // Set controls actions
            set.Bind(TryAgainButton).To(vm => vm.TryAgainCommand);
            // DoneButton is bound to FinishedCommand here and again in BindBottomActions.
            set.Bind(DoneButton).To(vm => vm.FinishedCommand);

            // Set buttons text
            set.Bind(UnableToTradeButton).For(v => v.TitleString).To(vm => vm.UnableToTradeStatus).WithConversion<MarketStatusConverter>();
            // The button title and the label both render UnableToTradeStatus through
            // MarketStatusConverter, so they show the same status.
            set.Bind(UnableToTradeLabel).For(v => v.Text).To(vm => vm.UnableToTradeStatus).WithConversion<MarketStatusConverter>();
        }

        private void BindConfirmationViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MiniTradeTicketViewModel> set)
        {
            set.Bind(ConfirmationView).For(v => v.Hidden).To(vm => vm.DisplayConfirmationView).WithConversion(new BoolInverseConverter());
            // The bottom offsets of the confirmation and trade containers follow the view model;
            // the foreground handler also resets ConfirmationViewBottomConstraint to 0 outside the
            // binding.
            set.Bind(ConfirmationViewBottomConstraint).For(v => v.Constant).To(vm => vm.ConfirmationViewBottomConstraint);
            set.Bind(TradeViewBottomContainer).For(v => v.Constant).To(vm => vm.TradeViewBottomConstraint);
            // Setting AlwaysBounceVertical from CustomCanScroll lets the table bounce vertically
            // even when its rows fit inside it.
            set.Bind(TradeConfirmationTableView).For(v => v.AlwaysBounceVertical).To(vm => vm.CustomCanScroll);

            // Set views structure style
            SetStyleForConfirmationViews(set);

            // Set control actions
            set.Bind(ViewPositionButton).To(vm => vm.ViewPositionCommand);

            // Set controls text
            set.Bind(ErrorView).For(v => v.AttributedText).To(vm => vm.ErrorMessage).WithConversion(new FormattedErrorMessageConverter());
            set.Bind(ErrorViewHeightConstraint).For(v => v.Constant).To(vm => vm.WarningViewHeight);

            // Upate status table view
            var source = new ConfirmationStatusTableSource();
            // The table keeps this source through its Source property. The binding set feeds it
            // the market direction as GeneralType and the converted ConfirmationStatusRows as
            // TableRows.
            TradeConfirmationTableView.Source = source;
            set.Bind(source).For(v => v.GeneralType)
               .To(vm => vm.CurrentSegment);
            set.Bind(source).For(v => v.TableRows)
               .To(vm => vm.ConfirmationStatusRows)
               .WithConversion(new ConfirmationStatusConverter());
            // Draws the table once with whatever the source holds after the bindings are set up.
            TradeConfirmationTableView.ReloadData();
        }

        /// <summary>
        /// Takes the binding set because it mixes styling with visibility bindings for the
        /// confirmation controls.
        /// </summary>
        private void SetStyleForConfirmationViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MiniTradeTicketViewModel> set)
        {
            SetStyle(AcceptQuoteButton, CiButtonSmallStyle.PrimaryPositive);
            SetStyle(CancelQuoteButton, CiButtonSmallStyle.SecondaryNeutral);
            SetStyle(DoneButton, CiButtonSmallStyle.PrimaryPositive);
            SetStyle(CancelQuoteRequestButton, CiButtonSmallStyle.SecondaryNeutral);

            // The confirmation table is visible only while DisplayTradeConfirmationTable is true.
            set.Bind(TradeConfirmationTableView).For(v => v.Hidden).To(vm => vm.DisplayTradeConfirmationTable).WithConversion(new BoolInverseConverter());
            set.Bind(OnQuoteAcceptedActions).For(v => v.Hidden).To(vm => vm.DisplayDoneButton).WithConversion(new BoolInverseConverter());
            set.Bind(QuoteUIBlockerView).For(v => v.Hidden).To(vm => vm.DisplayQuoteUiBockerView).WithConversion(new BoolInverseConverter());
            set.Bind(ViewCancelTryAgainButtons).For(v => v.Hidden).To(vm => vm.DisplayQuoteErrorActions).WithConversion(new BoolInverseConverter());
            // ViewPositionButton is visible only while the market is open.
            set.Bind(ViewPositionButton).For(v => v.Hidden).To(vm => vm.IsMarketOpen).WithConversion(new BoolInverseConverter());

            set.Bind(OnQuoteAcceptedActions).For(v => v.Hidden).To(vm => vm.DisplayDoneButton).WithConversion(new BoolInverseConverter());
            set.Bind(ViewCancelTryAgainButtons).For(v => v.Hidden).To(vm => vm.DisplayQuoteErrorActions).WithConversion(new BoolInverseConverter());
            set.Bind(ViewPositionButton).For(v => v.Hidden).To(vm => vm.IsMarketOpen).WithConversion(new BoolInverseConverter());
        }

        /// <summary>
        /// Wires the quote and confirmation action buttons. Both cancel buttons share CancelCommand
        /// with CancelButton, so cancelling runs the same command from any panel.
        /// </summary>
        private void BindBottomActions(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MiniTradeTicketViewModel> set)
        {
            set.Bind(CancelQuoteRequestButton).To(vm => vm.CancelCommand);
            set.Bind(CancelQuoteButton).To(vm => vm.CancelCommand);
            set.Bind(AcceptQuoteButton).To(vm => vm.AcceptQuoteCommand);
            set.Bind(DoneButton).To(vm => vm.FinishedCommand);
        }

        private void BindQuotesViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, MiniTradeTicketViewModel> set)
        {
            // The quote bar and the order values view share DisplayOrderConfirmationView, so they
            // appear and disappear together.
            set.Bind(QuoteBottomBarButtons).For(v => v.Hidden).To(vm => vm.DisplayOrderConfirmationView).WithConversion(new BoolInverseConverter());
            set.Bind(OrderValuesView).For(v => v.Hidden).To(vm => vm.DisplayOrderConfirmationView).WithConversion(new BoolInverseConverter());
            // The add/adjust group and CancelQuoteButton share DisplayQuoteConfirmationActions, so
            // they appear together.
            set.Bind(ViewAddAdjustButtons).For(v => v.Hidden).To(vm => vm.DisplayQuoteConfirmationActions).WithConversion(new BoolInverseConverter());
            set.Bind(CancelQuoteButton).For(v => v.Hidden).To(vm => vm.DisplayQuoteConfirmationActions).WithConversion(new BoolInverseConverter());
            // QuoteInfoView, whose text the CurrentSegment setter writes, is shown only while
            // DisplayQuoteWaitingMessage is true.
            set.Bind(QuoteInfoView).For(v => v.Hidden).To(vm => vm.DisplayQuoteWaitingMessage).WithConversion(new BoolInverseConverter());
        }

        /// <summary>
        /// Closes the keyboard first, so editing in any amount field ends before the command runs.
        /// It then executes PlaceTransactionCommand only if CanExecute allows it; otherwise nothing
        /// happens.
        /// </summary>
        private void ExecutePlaceTransaction(object sender, EventArgs e)
        {
            CloseKeyboard();

            if (ViewModel.PlaceTransactionCommand.CanExecute())
                ViewModel.PlaceTransactionCommand.Execute();
        }

        private void CloseKeyboard()
        {
            // Resigns all three decimal fields, so the keyboard closes whichever one is being
            // edited.
            OrderAmountDecimalTextField.ResignFirstResponder();
            TradeAmountDecimalTextField.ResignFirstResponder();
            OrderPriceDecimalTextField.ResignFirstResponder();
        }

        /// <summary>
        /// Restores the confirmation layout. The bottom offset goes back to 0. The confirmation
        /// view is unhidden only when the values panel is not displayed, Status is Success and
        /// ConfirmationViewHidden was not set. The error banner is expanded whenever the values
        /// panel is not displayed. Example: with DisplayValuesView false, Status Success and
        /// ConfirmationViewHidden true, only the offset and the banner height change. This handler
        /// only unhides the confirmation view; it never hides it.
        /// </summary>
        private void AppDelegateOnAppEnteredForeground(object sender, EventArgs e)
        {
            // Runs before the ViewModel null check, so ConfirmationViewBottomConstraint must
            // already be loaded whenever this handler is called.
            ConfirmationViewBottomConstraint.Constant = 0;
            if (ViewModel != null && !ViewModel.DisplayValuesView && ViewModel.Status == QuoteStatus.Success && !_confirmationViewHidden)
                ConfirmationView.Hidden = false;
            if (ViewModel != null && !ViewModel.DisplayValuesView)
                ErrorViewHeightConstraint.Constant = QuoteHelper.ErrorMessageViewExpandedHeight;
        }
        
        /// <summary>
        /// Disposes and clears each outlet; because of the null checks, a repeated call skips
        /// outlets that are already released.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (AcceptQuoteButton != null)
            {
                AcceptQuoteButton.Dispose();
                AcceptQuoteButton = null;
            }

            if (AddFundsButton != null)
            {
                AddFundsButton.Dispose();
                AddFundsButton = null;
            }

            if (AdjustAmountButton != null)
            {
                AdjustAmountButton.Dispose();
                AdjustAmountButton = null;
            }

            if (CancelButton != null)
            {
                CancelButton.Dispose();
                CancelButton = null;
            }

            if (CancelQuoteButton != null)
            {
                CancelQuoteButton.Dispose();
                CancelQuoteButton = null;
            }

            if (CancelQuoteRequestButton != null)
            {
                CancelQuoteRequestButton.Dispose();
                CancelQuoteRequestButton = null;
            }

            if (ConfirmationView != null)
            {
                ConfirmationView.Dispose();
                ConfirmationView = null;
            }

            if (ConfirmationViewBottomConstraint != null)
            {
                ConfirmationViewBottomConstraint.Dispose();
                ConfirmationViewBottomConstraint = null;
            }

            if (DoneButton != null)
            {
                DoneButton.Dispose();
                DoneButton = null;
            }

            if (ErrorView != null)
            {
                ErrorView.Dispose();
                ErrorView = null;
            }

            if (ErrorViewHeightConstraint != null)
            {
                ErrorViewHeightConstraint.Dispose();
                ErrorViewHeightConstraint = null;
            }

            if (MarketClosedButton != null)
            {
                MarketClosedButton.Dispose();
                MarketClosedButton = null;
            }

            if (MarketDirectionSegmentedControl != null)
            {
                MarketDirectionSegmentedControl.Dispose();
                MarketDirectionSegmentedControl = null;
            }

            if (OnQuoteAcceptedActions != null)
            {
                OnQuoteAcceptedActions.Dispose();
                OnQuoteAcceptedActions = null;
            }

            if (OrderAmountDecimalTextField != null)
            {
                OrderAmountDecimalTextField.Dispose();
                OrderAmountDecimalTextField = null;
            }

            if (OrderPriceDecimalTextField != null)
            {
                OrderPriceDecimalTextField.Dispose();
                OrderPriceDecimalTextField = null;
            }

            if (OrderValuesView != null)
            {
                OrderValuesView.Dispose();
                OrderValuesView = null;
            }

            if (PlaceTradeButton != null)
            {
                PlaceTradeButton.Dispose();
                PlaceTradeButton = null;
            }

            if (QuoteBottomBarButtons != null)
            {
                QuoteBottomBarButtons.Dispose();
                QuoteBottomBarButtons = null;
            }

            if (QuoteInfoView != null)
            {
                QuoteInfoView.Dispose();
                QuoteInfoView = null;
            }

            if (QuoteUIBlockerView != null)
            {
                QuoteUIBlockerView.Dispose();
                QuoteUIBlockerView = null;
            }

            if (QuoteViewHeightConstraint != null)
            {
                QuoteViewHeightConstraint.Dispose();
                QuoteViewHeightConstraint = null;
            }

            if (QuoteViewTopConstraint != null)
            {
                QuoteViewTopConstraint.Dispose();
                QuoteViewTopConstraint = null;
            }

            if (TradeAmountDecimalTextField != null)
            {
                TradeAmountDecimalTextField.Dispose();
                TradeAmountDecimalTextField = null;
            }

            if (TradeConfirmationTableView != null)
            {
                TradeConfirmationTableView.Dispose();
                TradeConfirmationTableView = null;
            }

            if (TradeValuesView != null)
            {
                TradeValuesView.Dispose();
                TradeValuesView = null;
            }

            if (TradeViewBottomContainer != null)
            {
                TradeViewBottomContainer.Dispose();
                TradeViewBottomContainer = null;
            }

            if (TryAgainButton != null)
            {
                TryAgainButton.Dispose();
                TryAgainButton = null;
            }

            if (UIBlockerView != null)
            {
                UIBlockerView.Dispose();
                UIBlockerView = null;
            }

            if (UnableToTradeButton != null)
            {
                UnableToTradeButton.Dispose();
                UnableToTradeButton = null;
            }

            if (UnableToTradeLabel != null)
            {
                UnableToTradeLabel.Dispose();
                UnableToTradeLabel = null;
            }

            if (UnableToTradeView != null)
            {
                UnableToTradeView.Dispose();
                UnableToTradeView = null;
            }

            if (ValuesView != null)
            {
                ValuesView.Dispose();
                ValuesView = null;
            }

            if (ViewAddAdjustButtons != null)
            {
                ViewAddAdjustButtons.Dispose();
                ViewAddAdjustButtons = null;
            }

            if (ViewCancelTryAgainButtons != null)
            {
                ViewCancelTryAgainButtons.Dispose();
                ViewCancelTryAgainButtons = null;
            }

            if (ViewPositionButton != null)
            {
                ViewPositionButton.Dispose();
                ViewPositionButton = null;
            }
        }
    }
}
