/*
 * Drives the trade confirmation screen. It plugs its interface-builder outlets into a generic
 * confirmation base class through overridden properties, then binds buttons, labels and layout
 * constraints to a TradeConfirmationViewModel. Its attribute asks for over-current-context modal
 * presentation. BeforeBinding binds the details stack first, on the main thread. Bind then
 * rebuilds a tappable summary segment inside the buttons background view and hands the shared
 * binding set to the base class before adding its own bindings and applying them. The two private
 * fields hold the views made at runtime; each rebuild disposes and replaces them.
 */
using Foundation;
using UIKit;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Transactions.Base;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.iOS.Views.Portfolio;
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.iOS.Utils;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Platforms.Ios.Views;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.PresentationObjects.Constants;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Trade
{
    /// <summary>
    /// Register exposes the class to the Objective-C runtime under this name, so an
    /// interface-builder file can create it and connect the outlets below.
    /// </summary>
    [Register("TradeConfirmationViewController")]
    [CiModalPresentation(ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext, ShouldConcealViewModelBeneath = true)]
    public class TradeConfirmationViewController : ConfirmationViewControllerBase<TradeConfirmationViewModel, IPosition, IPositionPO>
    {
        #region Fields

        /// <summary>
        /// The summary text view currently inside _segmentsView; BindSegmentsView disposes it and
        /// creates a new one on every call.
        /// </summary>
        TradeOrderSummaryTextView _tradeOrderSummaryTextView;
        /// <summary>
        /// Container made in code and added to ButtonsBackgroundView; it hosts the summary text
        /// view and receives the tap binding.
        /// </summary>
        MvxView _segmentsView;

        #endregion Fields
        /// <summary>
        /// Hide or show the Associated Poisitions Label
        /// </summary>
        public bool AssociatedPositionsLabelHidden
        {
            // Collapses the associated positions row to zero height when hidden and gives it 44 pt
            // when shown; there is no getter, so the binding can only push values into it.
            set => AssociatedPositionLabelViewHeightConstraint.Constant = value ? 0 : 44;
        }

        /// <summary>
        /// Each override returns one of this controller's outlets to the base class, so base code
        /// works on these views directly. HookChartButton and BaseChartFloatingButton both return
        /// the same ChartFloatingButton instance.
        /// </summary>
        protected override CiSimpleChartView ChartContainer => ChartView;
        protected override CiButton HookChartButton => ChartFloatingButton;
        protected override CiButton BaseChartFloatingButton => ChartFloatingButton;
        protected override NSLayoutConstraint ChartContainerHiddenConstraint => ConstraintChartContainerHidden;
        protected override NSLayoutConstraint ChartContainerVisibleConstraint => ConstraintChartContainerVisible;
        protected override UITableView ConfirmationTableView => TradeConfirmationTableView;
        protected override CiButton DoneOrCancelButtonBase => DoneButton;
        protected override CiButton ViewPortfolioOrUpdateButtonBase => ViewPositionsButton;
        protected override UIView BaseButtonsBackgroundView => ButtonsBackgroundView;
        protected override UIButton BaseCloseButton => CloseButton;
        /// <summary>
        /// BindSegmentsView binds this constraint's Active flag through the base-facing property,
        /// which returns the same outlet object.
        /// </summary>
        protected override NSLayoutConstraint BaseTableViewToDetailsStackViewConstraint =>
            TableViewToDetailsStackViewConstraint;

        #region Outlets

        /// <summary>
        /// Outlets are filled when the view loads from its interface-builder file and are set back
        /// to null by ReleaseDesignerOutlets. This constraint is the one the
        /// AssociatedPositionsLabelHidden setter writes to.
        /// </summary>
        [Outlet]
        NSLayoutConstraint AssociatedPositionLabelViewHeightConstraint { get; set; }

        [Outlet]
        CiLabel AssociatedPositionsLabel { get; set; }

        [Outlet]
        UIView AssociatedPositionsLabelView { get; set; }

        [Outlet]
        UIView ButtonsBackgroundView { get; set; }

        [Outlet]
        CiSimpleChartView ChartView { get; set; }

        [Outlet]
        CiButton ChartFloatingButton { get; set; }

        [Outlet]
        UIButton CloseButton { get; set; }

        [Outlet]
        NSLayoutConstraint ConstraintChartContainerHidden { get; set; }

        [Outlet]
        NSLayoutConstraint ConstraintChartContainerVisible { get; set; }

        [Outlet]
        UIStackView DetailsStackView { get; set; }

        [Outlet]
        CiButton DoneButton { get; set; }

        [Outlet]
        NSLayoutConstraint TableViewToDetailsStackViewConstraint { get; set; }

        [Outlet]
        UITableView TradeConfirmationTableView { get; set; }

        /// <summary>
        /// Bind reaches into this view's four labels, so the outlet must already be connected when
        /// binding runs.
        /// </summary>
        [Outlet]
        TradeOrderInfoChangeableView TradeOrderInfoChangeableView { get; set; }

        [Outlet]
        CiButton ViewPositionsButton { get; set; }

        #endregion Outlets

        #region Lifecycle

        /// <summary>
        /// Binds the details stack visibility before the main bindings run so the market-closed
        /// state is applied as soon as the view appears.
        /// </summary>
        protected override void BeforeBinding()
        {
            // The base class does its own preparation first; the details-stack binding is added
            // after it.
            base.BeforeBinding();
            InitializeDetailsStackView();
        }

        #endregion Lifecycle

        #region Bindings

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TradeConfirmationViewModel> set)
        {
            // Rebuilt before base.Bind so the summary text view exists when the base bindings and
            // this set are applied.
            BindSegmentsView();
            
            // The base class receives the same set and can add its own bindings to it; nothing
            // takes effect until set.Apply at the end of this method.
            base.Bind(set);
            // Bind() with no target binds to the controller itself. The property is named by
            // string and only has a setter, so the binding is one-way from the view model.
            set.Bind()
                .For(nameof(AssociatedPositionsLabelHidden))
                .To(vm => vm.AssociatedPositionsHidden)
                .OneWay();

            // The view button's caption and command both come from the view model, so the same
            // button can serve different actions.
            set.Bind(ViewPositionsButton)
                .For(nameof(ViewPositionsButton.LabelText))
                .To(vm => vm.ViewButtonLabel);

            set.Bind(ViewPositionsButton)
                .For(nameof(ViewPositionsButton.TouchUpCommand))
                .To(vm => vm.ViewButtonCommand);

            // nameof(DoneOrCancelButtonBase.LabelText) yields just "LabelText". Because
            // DoneOrCancelButtonBase returns DoneButton, it names the correct property on the
            // bound target.
            set.Bind(DoneButton)
                .For(nameof(DoneOrCancelButtonBase.LabelText))
                .To(vm => vm.DoneButtonLabel);

            set.Bind(DoneButton)
                .For(nameof(DoneOrCancelButtonBase.TouchUpCommand))
                .To(vm => vm.DoneButtonCommand);

            // Three of these four label bindings are TwoWay; the title label uses the default
            // mode.
            set.Bind(TradeOrderInfoChangeableView.AdditionalInfoLabel)
                .For(v => v.Text)
                .To(vm => vm.High)
                .TwoWay();

            set.Bind(TradeOrderInfoChangeableView.PriceLabel)
                .For(v => v.Text)
                .To(vm => vm.ForecastPrice)
                .TwoWay();

            set.Bind(TradeOrderInfoChangeableView.TitleLabel)
                .For(v => v.Text)
                .To(vm => vm.ForecastPriceLabel);

            set.Bind(TradeOrderInfoChangeableView.DetailsLabel)
                .For(v => v.Text)
                .To(vm => vm.TradingStatusLabel)
                .TwoWay();

            // This single Apply activates the base class's bindings and the ones added here.
            set.Apply();
        }

        #endregion Bindings

        /// <summary>
        /// Marshals to the main thread because it creates a binding on a UIKit view, using its own
        /// binding set apart from the one passed to Bind.
        /// </summary>
        void InitializeDetailsStackView() => DetailsStackView.InvokeOnMainThread(() =>
        {
            // This set is separate from the one passed to Bind and is applied inside the closure.
            // The details-stack binding therefore starts before the main bindings.
            var set = this.CreateBindingSet<TradeConfirmationViewController, TradeConfirmationViewModel>();
            // With the inverted converter, IsMarketClosed true collapses the details stack and
            // false shows it.
            set.Bind(DetailsStackView)
                .For(v => v.BindVisibility())
                .To(vm => vm.IsMarketClosed)
                .WithConversion<MvxInvertedVisibilityValueConverter>();
            set.Apply();
        });

        /// <summary>
        /// Disposes any earlier segment view and summary view first, so calling Bind again does not
        /// stack copies inside ButtonsBackgroundView.
        /// </summary>
        void BindSegmentsView()
        {
            // On the first call the field is null, so nothing is removed.
            if (_segmentsView != null)
            {
                // The old view is detached before it is disposed, and the field is cleared before
                // a fresh view is assigned.
                _segmentsView.RemoveFromSuperview();
                _segmentsView.Dispose();
                _segmentsView = null;
            }
            // Autoresizing masks are turned off, yet no constraints are added here, so the view's
            // placement is left to other code.
            _segmentsView = new MvxView
            {
                TranslatesAutoresizingMaskIntoConstraints = false,
                BackgroundColor = Theme.Colors.DarkChartButtonBackground
            };

            // This field is not set to null after Dispose because it is reassigned on the next
            // line.
            if (_tradeOrderSummaryTextView != null)
            {
                _tradeOrderSummaryTextView.RemoveFromSuperview();
                _tradeOrderSummaryTextView.Dispose();
            }
            _tradeOrderSummaryTextView = new TradeOrderSummaryTextView();
            // The resulting hierarchy is ButtonsBackgroundView, then _segmentsView, then the
            // summary text view.
            _segmentsView.AddSubview(_tradeOrderSummaryTextView);

            ButtonsBackgroundView.AddSubview(_segmentsView);

            // This set is applied at the end of the method, before base.Bind runs, so these
            // bindings are live independently of Bind's set.
            var set = this.CreateBindingSet<TradeConfirmationViewController, TradeConfirmationViewModel>();
            set.Bind(_tradeOrderSummaryTextView)
                .For(x => x.Text)
                .To(vm => vm.FullDescription)
                .TwoWay();

            // The segment view hides with the description, while the button background uses the
            // inverted converter, so the two always switch together.
            set.Bind(_segmentsView)
                .For(v => v.Hidden)
                .To(vm => vm.IsDescriptionHidden)
                .OneWay();

            // Tapping anywhere on the segment view runs OpenHistoryDetailsCommand.
            set.Bind(_segmentsView)
                .For(v => v.BindTap())
                .To(vm => vm.OpenHistoryDetailsCommand);

            // Example: with IsDescriptionHidden false, the segment view is shown and the
            // background is visible. With true, the segment view is hidden and the background
            // collapses.
            set.Bind(ButtonsBackgroundView)
                .For(v => v.BindVisibility())
                .To(vm => vm.IsDescriptionHidden)
                .WithConversion<MvxInvertedVisibilityValueConverter>();

            // Whether the table-to-details constraint is active follows the market-closed state,
            // through a converter that decides which value turns it on.
            set.Bind(BaseTableViewToDetailsStackViewConstraint)
                .For(nameof(NSLayoutConstraint.Active))
                .To(vm => vm.IsMarketClosed)
                .WithConversion<MarketsClosedTableViewBindingConverter>();
            // This applies only this method's set. A later call to Bind builds new views and a new
            // set.
            set.Apply();    
        }

        #region Dereference_Outlets

        /// <summary>
        /// Disposes and nulls each outlet that is not null, so a second call does nothing.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            // After these steps, the base-class properties that forward to these outlets also
            // return null. The two runtime-created views held in fields are not released here.
            if (ButtonsBackgroundView != null)
            {
                // The outlet is disposed before the property is cleared, so its native object is
                // let go while the reference is still held.
                ButtonsBackgroundView.Dispose();
                ButtonsBackgroundView = null;
            }

            if (TableViewToDetailsStackViewConstraint != null)
            {
                TableViewToDetailsStackViewConstraint.Dispose();
                TableViewToDetailsStackViewConstraint = null;
            }

            if (ConstraintChartContainerHidden != null)
            {
                ConstraintChartContainerHidden.Dispose();
                ConstraintChartContainerHidden = null;
            }

            if (ConstraintChartContainerVisible != null)
            {
                ConstraintChartContainerVisible.Dispose();
                ConstraintChartContainerVisible = null;
            }
            if (TradeOrderInfoChangeableView != null)
            {
                TradeOrderInfoChangeableView.Dispose();
                TradeOrderInfoChangeableView = null;
            }
            if (DetailsStackView != null)
            {
                DetailsStackView.Dispose();
                DetailsStackView = null;
            }
            if (ViewPositionsButton != null)
            {
                ViewPositionsButton.Dispose();
                ViewPositionsButton = null;
            }
            if (DoneButton != null)
            {
                DoneButton.Dispose();
                DoneButton = null;
            }
            if (TradeConfirmationTableView != null)
            {
                TradeConfirmationTableView.Dispose();
                TradeConfirmationTableView = null;
            }
            if (ChartView != null)
            {
                ChartView.Dispose();
                ChartView = null;
            }
            if (ChartFloatingButton != null)
            {
                ChartFloatingButton.Dispose();
                ChartFloatingButton = null;
            }
            if (AssociatedPositionsLabel != null)
            {
                AssociatedPositionsLabel.Dispose();
                AssociatedPositionsLabel = null;
            }
            if (AssociatedPositionsLabelView != null)
            {
                AssociatedPositionsLabelView.Dispose();
                AssociatedPositionsLabelView = null;
            }
            if (AssociatedPositionLabelViewHeightConstraint != null)
            {
                AssociatedPositionLabelViewHeightConstraint.Dispose();
                AssociatedPositionLabelViewHeightConstraint = null;
            }
            if (CloseButton != null)
            {
                CloseButton.Dispose();
                CloseButton = null;
            }
        }

        #endregion Dereference_Outlets
    }
}
