/*
 * Runs the iOS screen for closing a trading position. It is shown as a child of the shell screen
 * and wires its interface outlets to ClosePositionViewModel through MvvmCross fluent bindings.
 * Bind styles the views first, then applies the base bindings, the quote-section bindings, the
 * local close, knockout and quantity bindings, and last the error-related ones. Most buttons,
 * labels and panels switch visibility from the view model's Closed, MarketIsClosed and
 * QuotingMarketClosed flags through visibility converters. The controller listens for the app
 * returning to the foreground to force a relayout, and drops that subscription and disposes leaf
 * subviews when it leaves its parent.
 */
using CoreFoundation;
using Foundation;
using UIKit;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.ValueConverters;
using FenvaRex.Mobile.iOS.Common;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.iOS.ViewControllers.Charts;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Shared.Infrastructure;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using AppDelegate = FenvaRex.Mobile.iOS.Config.AppDelegate;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Positions
{
    /// <summary>
    /// Defines the <see cref="ClosePositionViewController" />
    /// </summary>
    [Register("ClosePositionViewController")]
    [MvxChildPresentationAttribute(ViewModelType = typeof(ShellViewModel))]
    public class ClosePositionViewController
        : MarketSimpleChartViewControllerBase<ClosePositionViewModel>
    {
        /// <summary>
        /// Outlets are filled when the view loads from its interface file, so none of them can be
        /// touched before ViewDidLoad. The chart ones (ChartView, ChartFloatingButton and the two
        /// chart constraints) are not used directly here; they are handed to the base class through
        /// the overrides below.
        /// </summary>
        [Outlet] private CiButton AcceptQuoteButton { get; set; }
        [Outlet] private CiButton CancelButton { get; set; }
        [Outlet] private CiButton CancelQuoteButton { get; set; }
        [Outlet] private CiButton ChartFloatingButton { get; set; }
        [Outlet] private CiButton ClosePositionButton { get; set; }
        [Outlet] private CiButton CancelQuoteRequestButton { get; set; }
        [Outlet] private CiButton TryAgainButton { get; set; }
        [Outlet] private UIView TryAgainView { get; set; }
        [Outlet] private UIView ViewBottomBarContainer { get; set; }
        [Outlet] private UIView ViewBottomBarButtons { get; set; }
        [Outlet] private UIView OnQuoteAcceptedActions { get; set; }
        [Outlet] private UIView QuoteBottomBarButtons { get; set; }
        [Outlet] private UIView ClosePositionInformationView { get; set; }
        [Outlet] private UILabel PnlLabel { get; set; }
        [Outlet] private UILabel PnLValue { get; set; }
        [Outlet] private UIView QuantityView { get; set; }
        [Outlet] private UIView QuoteUIBlockerView { get; set; }
        [Outlet] private CiDecimalTextInput QuantityField { get; set; }
        [Outlet] private UIView QuoteInfoView { get; set; }
        [Outlet] private UIActivityIndicatorView QuoteActivityIndicator { get; set; }
        [Outlet] private UIView InteractionBlockingView { get; set; }
        [Outlet] private UILabel ErrorLabel { get; set; }
        [Outlet] private UIView ErrorView { get; set; }
        [Outlet] private UIImageView WarningImageView { get; set; }
        [Outlet] private UILabel QuoteTimer { get; set; }
        [Outlet] private UIImageView QuoteInfoIcon { get; set; }
        [Outlet] private UILabel QuoteInfoLabel { get; set; }
        [Outlet] private CiLabel TradeInfoLabel { get; set; }
        /// <summary>
        /// This height constraint and the knockout-to-market spacing constraint are switched on and
        /// off by bindings on KnockoutDirectionHidden rather than set in code.
        /// </summary>
        [Outlet] private NSLayoutConstraint KnockoutDirectionHeightConstraint { get; set; }
        [Outlet] private CiMarketDirectionSegmentedControlView KnockoutDirectionView { get; set; }
        [Outlet] private NSLayoutConstraint KnockoutToMarketDirectionSpaceConstraint { get; set; }
        [Outlet] private CiMarketDirectionSegmentedControlView MarketDirectionView { get; set; }
        [Outlet] private CiSimpleChartView ChartView { get; set; }
        [Outlet] private NSLayoutConstraint ConstraintChartContainerHidden { get; set; }
        [Outlet] private NSLayoutConstraint ConstraintChartContainerVisible { get; set; }

        /// <summary>
        /// The ChartContainer (Outlet)
        /// </summary>
        protected override CiSimpleChartView ChartContainer => ChartView;

        /// <summary>
        /// The HookChartButton (Outlet)
        /// </summary>
        protected override CiButton HookChartButton => ChartFloatingButton;

        /// <summary>
        /// The ChartContainerHiddenConstraint
        /// </summary>
        protected override NSLayoutConstraint ChartContainerHiddenConstraint => ConstraintChartContainerHidden;

        /// <summary>
        /// The ChartContainerVisibleConstraint
        /// </summary>
        protected override NSLayoutConstraint ChartContainerVisibleConstraint => ConstraintChartContainerVisible;

        /// <summary>
        /// The ViewDidLoad
        /// </summary>
        public override void ViewDidLoad()
        {
            // The base setup runs first, so the HookChartButton override already resolves to a
            // loaded outlet when its state is set.
            base.ViewDidLoad();

            // The floating chart button starts in its unhooked state whenever the view loads.
            HookChartButton.SetUnhookedState();
        }

        /// <summary>
        /// The ViewWillAppear
        /// </summary>
        /// <param name="animated">The animated <see cref="bool"/></param>
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Don't edit binding inside this method. It could have unexplicable effects.           
        }

        /// <summary>
        /// The DidMoveToParentViewController
        /// </summary>
        /// <param name="parent">The parent<see cref="UIViewController"/></param>
        public override void DidMoveToParentViewController(UIViewController parent)
        {
            base.DidMoveToParentViewController(parent);

            // UIKit passes a null parent after the controller is removed from its container, so
            // this branch is the teardown point.
            if (null == parent)
            {
                // The delegate manager is a shared instance, so without this removal it would keep
                // this controller alive and keep relaying out a view that is gone.
                DelegateManager.Instance.AppDelegateOnAppEnteredForeground -= AppDelegateOnAppEnteredForeground;
                // Runs after the unsubscribe, so a late foreground event cannot queue a layout on
                // views being disposed.
                ReleaseDesignerOutlets();
            }
        }

        /// <summary>
        /// The Bind
        /// </summary>
        /// <param name="set">The set<see cref="MvxFluentBindingDescriptionSet{IMvxBindingContextOwner, ClosePositionViewModel}"/></param>
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, ClosePositionViewModel> set)
        {
            // Styling runs before any binding, so initial values set there, such as
            // MarketDirectionView's ShortCollapse state, are in place until bound values arrive
            // and can replace them.
            StyleViews(set);

            base.Bind(set);

            // set binding of Quotes views
            BindQuotesViews(set);

            // Requote Section bindings
            set.Bind(TradeInfoLabel)
                .For(x => x.Text).To(vm => vm.QuotingTradedInfoText);

            // The title is rebuilt from the remaining request time in milliseconds using the timer
            // rule with the quote-request resource key.
            set.Bind(CancelQuoteRequestButton)
                .For("Title")
                .ToRuleBasedResourceExpression(vm => vm.QuoteRequestTimeRemainingMiliseconds, new TimerConvertFunc(),
                    TimerConvertFunc.QUOTE_REQUEST_TIMER);

            // TradeInfoLabel's text is also produced from OrderId through the legal-description
            // rule with the sell trade-info key.
            set.Bind(TradeInfoLabel)
               .For("Text")
               .ToRuleBasedResourceExpression(vm => vm.OrderId, new InstrumentLegalDescriptionFunc(),
               InstrumentLegalDescriptionFunc.TRADE_INFO_TEXT_SELL);

            // Local bindings
            var quoteButtonBinding = set.Bind(AcceptQuoteButton)
                .For(it => it.Enabled)
                .To(vm => vm.AcceptButtonAvailable);

            // The description is kept in a variable so the dependency and the converter can be
            // attached after creation.
            quoteButtonBinding.WithDependency(nameof(AcceptQuoteButton.Enabled));
            // The availability flag passes through MakeTransparentIfDisabledConverter before it
            // reaches Enabled.
            quoteButtonBinding.WithConversion(new MakeTransparentIfDisabledConverter());

            // The cancel title comes from the market-status rule with the CLOSE key, driven here
            // by MarketIsClosed. CancelQuoteButton uses the same rule but is driven by Closed.
            set.Bind(CancelButton)
                .For("Title")
                .ToRuleBasedResourceExpression(vm => vm.MarketIsClosed, new MarketStatusConvertFunc(), MarketStatusConvertFunc.CLOSE);

            // Uses the same timer rule as the quote-request button, but takes whole seconds and a
            // different resource key.
            set.Bind(QuoteTimer)
                .For(it => it.Text)
                .ToRuleBasedResourceExpression(vm => vm.QuoteTimerRemainingSeconds, new TimerConvertFunc(), TimerConvertFunc.NEW_QUOTING_TIMER);

            set.Bind(QuoteInfoIcon)
                .For(it => it.Hidden)
                .To(vm => vm.QuotingMarketClosed)
                .WithConversion(new InvertingBooleanVisibilityConverter());

            // The bottom buttons and the accepted-quote actions are bound to the same
            // MarketIsClosed flag through opposite converters, so the two bars toggle against each
            // other.
            set.Bind(ViewBottomBarButtons)
                .For(it => it.Hidden)
                .To(vm => vm.MarketIsClosed)
                .WithConversion(new InvertingBooleanVisibilityConverter());

            set.Bind(OnQuoteAcceptedActions)
                .For(it => it.Hidden)
                .To(vm => vm.MarketIsClosed)
                .WithConversion(new BooleanVisibilityConverter());

            // The direction control follows the view model's CloseDirection, replacing the
            // collapsed state set during styling.
            set.Bind(MarketDirectionView)
                .For(it => it.ControlState)
                .To(vm => vm.CloseDirection);

            // The title text passes through the date-format converter before display.
            set.Bind(ClosePositionButton)
                .For(it => it.Title)
                .To(vm => vm.ClosePositionButtonTitle)
                .WithConversion(new DateFormatValueConverter());

            set.Bind(ClosePositionButton)
                .For(it => it.Enabled)
                .To(vm => vm.ClosePositionButtonAvailable);

            // The target is named by string, so MvvmCross resolves ColorRange on the title label
            // only at run time, and a misspelling fails only then.
            set.Bind(ClosePositionButton.TitleLabel)
                .For("ColorRange")
                .To(vm => vm.ClosePositionButtonTitleState);

            set.Bind(KnockoutDirectionView)
                .For("PrimaryTitle")
                .ToRuleBasedResourceExpression(vm => vm.KnockOutDirection, new CiDirectionNameFunc(),
                    CiDirectionNameFunc.KNOCKOUT);

            // The knockout price text goes through the knockout price rule, with the composite
            // placeholder key as the resource used when there is no price.
            set.Bind(KnockoutDirectionView)
                .For("LowerDetails")
                .ToRuleBasedResourceExpression(vm => vm.KnockoutPriceText, new KnockoutPriceConvertFunc(), "",
                    AppStringsResourceKeys.compositeKnockoutPriceEmptyPlaceHolder);

            // One converter instance serves three bindings: the view's Hidden and both
            // constraints. The view and the space it takes therefore switch together from
            // KnockoutDirectionHidden.
            var knockoutDirectionVisibilityNegateConverter = new InvertingBooleanVisibilityConverter();

            set.Bind(KnockoutDirectionView)
                .For("Hidden")
                .To(vm => vm.KnockoutDirectionHidden)
                .WithConversion(knockoutDirectionVisibilityNegateConverter);

            // nameof ties the target to the IsActiveParsable member, so renaming it breaks the
            // build instead of silently breaking the binding.
            set.Bind(KnockoutDirectionHeightConstraint)
                .For(nameof(KnockoutDirectionHeightConstraint.IsActiveParsable))
                .To(vm => vm.KnockoutDirectionHidden)
                .WithConversion(knockoutDirectionVisibilityNegateConverter);

            set.Bind(KnockoutDirectionView)
                .For(it => it.ControlState)
                .To(vm => vm.KnockOutDirection);

            set.Bind(KnockoutToMarketDirectionSpaceConstraint)
                .For(nameof(KnockoutToMarketDirectionSpaceConstraint.IsActiveParsable))
                .To(vm => vm.KnockoutDirectionHidden)
                .WithConversion(knockoutDirectionVisibilityNegateConverter);

            // Editing-began events from the quantity field are forwarded to the view model's
            // EmitSelectedTextField.
            set.Bind(QuantityField)
                .For(it => it.EmitEditingDidBegin)
                .To(vm => vm.EmitSelectedTextField);

            // These are set directly rather than bound, so each Bind call resets the field to the
            // Normal state and makes it editable.
            QuantityField.ControlState = CiControlState.Normal;
            QuantityField.Enabled = true;

            // Runs after BindQuotesViews, so ErrorView.Hidden and TryAgainView.Hidden already have
            // bindings when these merged ones are added.
            SetBindingForErrorRelatedControls(set);

            // Removing before adding keeps exactly one subscription if Bind runs more than once.
            // Removing a handler that is not subscribed does nothing to a C# event.
            DelegateManager.Instance.AppDelegateOnAppEnteredForeground -= AppDelegateOnAppEnteredForeground;
            DelegateManager.Instance.AppDelegateOnAppEnteredForeground += AppDelegateOnAppEnteredForeground;
        }

        /// <summary>
        /// The StyleViews
        /// </summary>
        /// <param name="set">The set<see cref="MvxFluentBindingDescriptionSet{IMvxBindingContextOwner, ClosePositionViewModel}"/></param>
        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, ClosePositionViewModel> set)
        {
            View.TintColor = Theme.DarkBackground;
            MarketDirectionView.BackgroundColor = UIColor.Clear;
            KnockoutDirectionView.BackgroundColor = UIColor.Clear;

            base.StyleViews(set);

            // Both P&L labels use a fixed 17-point system font.
            PnlLabel.Font = UIFont.SystemFontOfSize(17);
            PnLValue.Font = UIFont.SystemFontOfSize(17);

            TryAgainButton.StyleButton();
            PnLValue.TextColor = UIColor.White;
            QuoteBottomBarButtons.BackgroundColor = Theme.DarkBackground;
            // The quote info text shrinks to fit its width, but never below 11 points.
            QuoteInfoLabel.AdjustsFontSizeToFitWidth = true;
            QuoteInfoLabel.MinimumFontSize = 11;
            TradeInfoLabel.TextColor = Theme.CiWhite;
            ViewBottomBarContainer.BackgroundColor = Theme.DarkBackground;

            // This collapsed short state is only the starting state; the CloseDirection binding
            // sets the live value.
            MarketDirectionView.ControlState = CiControlState.ShortCollapse;
        }

        /// <summary>
        /// The BindQuotesViews
        /// </summary>
        /// <param name="set">The set<see cref="MvxFluentBindingDescriptionSet{IMvxBindingContextOwner, ClosePositionViewModel}"/></param>
        private void BindQuotesViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, ClosePositionViewModel> set)
        {


            // The spinner's visibility follows OfficialQuoting through the inverting converter.
            set.Bind(QuoteActivityIndicator)
                .For("Hidden")
                .To(vm => vm.OfficialQuoting)
                .WithConversion(new InvertingBooleanVisibilityConverter());

            // CancelButton, ClosePositionButton, CancelQuoteButton, AcceptQuoteButton,
            // TradeInfoLabel and QuoteTimer all use the plain converter on Closed, so they switch
            // together. QuantityView uses the inverting converter on the same flag, so it switches
            // the opposite way.
            set.Bind(CancelButton)
                .For("Hidden")
                .To(vm => vm.Closed)
                .WithConversion(new BooleanVisibilityConverter());

            set.Bind(ClosePositionButton)
                .For("Hidden")
                .To(vm => vm.Closed)
                .WithConversion(new BooleanVisibilityConverter());

            //Quoting Section bindings
            set.Bind(CancelQuoteButton)
                .For(it => it.Title)
                .ToRuleBasedResourceExpression(vm => vm.Closed, new MarketStatusConvertFunc(), MarketStatusConvertFunc.CLOSE);

            // The label's text changes with the Closed state through CloseConverter.
            set.Bind(PnlLabel)
                .For("Text")
                .To(vm => vm.Closed)
                .WithConversion(new CloseConverter());

            set.Bind(PnLValue)
                .For(it => it.Text)
                .To(vm => vm.PandLFormatted);

            // The P&L value's background colour is taken from PandLImpact, while its text comes
            // from the formatted value.
            set.Bind(PnLValue)
                .For(it => it.BackgroundColor)
                .To(vm => vm.PandLImpact);

            SetQuantityViewBindings(set);

            // CiWhite is passed as the converter parameter alongside the expired-quote text.
            set.Bind(QuoteInfoLabel)
                .For(it => it.Text)
                .To(vm => vm.ExpiredQuoteText)
                .WithConversion(new CubbyHoleMessageLabelColorConverter(), Theme.CiWhite);

            set.Bind(QuoteInfoView)
                .For("Hidden")
                .To(vm => vm.QuotingMarketClosed);

            // The icon image is picked from the Closed flag by the image converter.
            set.Bind(QuoteInfoIcon)
                .For("Image")
                .To(vm => vm.Closed)
                .WithConversion(new IsInPreviewToImageValueConverter());

            // The blocker overlay's visibility follows QuotingAcceptingEnabled through the
            // inverting converter.
            set.Bind(QuoteUIBlockerView)
                .For(it => it.Hidden)
                .To(vm => vm.QuotingAcceptingEnabled)
                .WithConversion(new InvertingBooleanVisibilityConverter());

            set.Bind(CancelQuoteButton)
                .For(it => it.Hidden)
                .To(vm => vm.Closed)
                .WithConversion(new BooleanVisibilityConverter());

            set.Bind(AcceptQuoteButton)
                .For(it => it.Hidden)
                .To(vm => vm.Closed)
                .WithConversion(new BooleanVisibilityConverter());

            set.Bind(TradeInfoLabel)
                .For(it => it.Hidden)
                .To(vm => vm.Closed)
                .WithConversion(new BooleanVisibilityConverter());

            set.Bind(QuoteTimer)
                .For(it => it.Hidden)
                .To(vm => vm.Closed)
                .WithConversion(new BooleanVisibilityConverter());

            set.Bind(QuoteInfoIcon)
                .For(it => it.Hidden)
                .To(vm => vm.QuotingMarketClosed)
                .WithConversion(new InvertingBooleanVisibilityConverter());

            set.Bind(QuoteInfoView)
                .For(it => it.Hidden)
                .To(vm => vm.QuotingMarketClosed);


            // Value is named by string, so the field's value and QuoteQuantity are joined by a
            // run-time lookup of that property.
            set.Bind(QuantityField)
                .For("Value")
                .To(vm => vm.QuoteQuantity);

            set.Bind(QuantityView)
                .For("Hidden")
                .To(vm => vm.Closed)
                .WithConversion(new InvertingBooleanVisibilityConverter());

            // One converter is shared so the error panel and warning icon hide together from the
            // same Error value. ErrorLabel shows Error as text directly.
            var showWarningIconConverter = new ShowWarningIconConverter();

            set.Bind(ErrorView)
                .For(it => it.Hidden)
                .To(vm => vm.Error)
                .WithConversion(showWarningIconConverter);

            set.Bind(WarningImageView)
                .For(it => it.Hidden)
                .To(vm => vm.Error)
                .WithConversion(showWarningIconConverter);

            set.Bind(ErrorLabel)
                .For(it => it.Text)
                .To(vm => vm.Error);

            // The overlay that blocks interaction is driven by InteractionBlockingSourceItem
            // through the error-recovery overlay converter.
            set.Bind(InteractionBlockingView)
                .For(it => it.Hidden)
                .To(vm => vm.InteractionBlockingSourceItem)
                .WithConversion(new ShowErrorReceovryOverlayConverter());

            set.Bind(TryAgainView)
                .For(it => it.Hidden)
                .To(vm => vm.ShowTryAgainButton)
                .WithConversion(new BooleanVisibilityConverter());
        }

        /// <summary>
        /// The SetBindingForErrorRelatedControls
        /// </summary>
        /// <param name="set">The set<see cref="MvxFluentBindingDescriptionSet{IMvxBindingContextOwner, ClosePositionViewModel}"/></param>
        private void SetBindingForErrorRelatedControls(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, ClosePositionViewModel> set)
        {
            // Each merged binding gets its own converter instance.
            var undefinedErrorBindingConverter = new BooleanVisibilityConverter();

            var undefinedErrorBinding = set.Bind(ErrorView)
                 .For(it => it.Hidden)
                 .To(vm => vm.UndefinedError)
                 .WithConversion(undefinedErrorBindingConverter);

            // A MergeConverter is attached after the visibility converter, with a callback that
            // writes ErrorView.Hidden directly from the converted value.
            undefinedErrorBinding.WithConversion(new MergeConverter(true, destination => ErrorView.Hidden = destination));
            undefinedErrorBinding.WithDependency(nameof(ErrorView.Hidden));

            // Mirrors the ErrorView setup for TryAgainView, driven by SomethingWrongOccurred and
            // built with false instead of true.
            var warningErrorBindingConverter = new BooleanVisibilityConverter();
            var warningErrorBinding = set.Bind(TryAgainView)
                 .For(it => it.Hidden)
                 .To(vm => vm.SomethingWrongOccurred)
                 .WithConversion(warningErrorBindingConverter);

            // The callback writes TryAgainView.Hidden directly from the converted value.
            warningErrorBinding.WithConversion(new MergeConverter(false, destination => TryAgainView.Hidden = destination));
            warningErrorBinding.WithDependency(nameof(TryAgainView.Hidden));
        }

        /// <summary>
        /// The AppDelegateOnAppEnteredForeground
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void AppDelegateOnAppEnteredForeground(object sender, System.EventArgs e)
        {
            // The Soft Keyboard's layout engine might now screw up the height and positioning of some views after having been
            // interrupted by the app entering background I.E. phone call came in.
            // As such, we'll force UIKit to relayout everything on entering foreground; however, it's important this is called on the main thread.
            DispatchQueue.MainQueue.DispatchAsync(() =>
            {
                // SetNeedsLayout only marks the view for layout. LayoutIfNeeded then forces the
                // pass right away on the main queue, so resized views are correct before the next
                // frame.
                this.View.SetNeedsLayout();
                this.View.LayoutIfNeeded();
            });
        }

        /// <summary>
        /// The ReleaseDesignerOutlets
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            // Only direct subviews of the root view are checked. Those with no children are
            // disposed, while containers that hold children are kept, and nothing nested inside
            // them is visited.
            foreach (var view in View.Subviews)
            {
                if (view.Subviews.Length <= 0)
                {
                    view.Dispose();
                }
            }
        }
    }
}
