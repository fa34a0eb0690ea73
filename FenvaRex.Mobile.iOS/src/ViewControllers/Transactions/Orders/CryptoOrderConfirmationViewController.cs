/*
 * Shows a confirmed crypto order as a modal screen: a header bound to the market, quote and order
 * status, a table of order options, a chart that can be toggled, and a details block regrouped in
 * code. ViewDidLoad first reorganises the arranged subviews that DetailsStackView arrives with
 * into rows, then styles the table. Bind later wires the header, buttons, contact view and
 * disclosure to the view model and installs the table's data source. The chart outlets reach the
 * base class through four overridden properties.
 */
using System.Collections.Immutable;
using FenvaRex.Mobile.Core.Models.Market;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.iOS.Annotations;
using FenvaRex.Mobile.iOS.Application.UI.ViewModels.Orders.Accordion;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.DataSources.OrdersConfirmation;
using FenvaRex.Mobile.iOS.Resources;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Charts;
using FenvaRex.Mobile.iOS.Views.Portfolio;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Orders
{
    /// <summary>
    /// OverCurrentContext leaves the presenting view in place underneath, so this screen is laid
    /// over whatever screen opened it.
    /// </summary>
    [CiModalPresentation(ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext,
        ShouldConcealViewModelBeneath = true)]
    [Register("CryptoOrderConfirmationViewController")]
    public class CryptoOrderConfirmationViewController : MarketSimpleChartViewControllerBase<CryptoOrderConfirmationViewModel>
    {
        /// <summary>
        /// Kept as fields, unlike the other wrapper views built in InitializeDetailsStackView,
        /// which this class no longer references once that method returns.
        /// </summary>
        private CryptoOrderConfirmationSummarySegmentsView _cryptoOrderConfirmationSummarySegmentsView;
        private CryptoOrderConfirmationSummaryTextView _cryptoOrderConfirmationSummaryTextView;

        [Outlet] private UIView ButtonsBackgroundView { get; set; }

        [Outlet] private CiButton ChartFloatingButton { get; set; }

        [Outlet] private CiSimpleChartView ChartView { get; set; }

        [Outlet] private UIButton CloseButton { get; set; }

        /// <summary>
        /// These two constraints are handed to the base class below as the hidden and visible
        /// states of the chart container.
        /// </summary>
        [Outlet] private NSLayoutConstraint ConstraintChartContainerHidden { get; set; }

        [Outlet] private NSLayoutConstraint ConstraintChartContainerVisible { get; set; }

        [Outlet] private CryptoDisclaimerView CryptoDisclaimerView { get; set; }

        [Outlet] private CryptoOrderConfirmationHeaderView CryptoOrderConfirmationHeaderView { get; set; }

        [Outlet] private UIStackView DetailsStackView { get; set; }

        [Outlet] private CiButton DoneButton { get; set; }

        [Outlet] private CiButton FullDisclosureButton { get; set; }

        [Outlet] private UITableView OrderConfirmationTableView { get; set; }

        [Outlet] private NSLayoutConstraint TableViewToDetailsStackViewConstraint { get; set; }

        [Outlet] private TransactionsAreFinalDisclaimerView TransactionsAreFinalDisclaimerView { get; set; }

        [Outlet] private CiButton ViewOrdersButton { get; set; }

        [Outlet] private ZeroHashContactsView ZeroHashContactsView { get; set; }


        private void ReleaseDesignerOutlets()
        {
        }

        /// <inheritdoc />
        protected override CiSimpleChartView ChartContainer => ChartView;

        /// <inheritdoc />
        protected override CiButton HookChartButton => ChartFloatingButton;

        /// <inheritdoc />
        protected override NSLayoutConstraint ChartContainerHiddenConstraint => ConstraintChartContainerHidden;

        /// <inheritdoc />
        protected override NSLayoutConstraint ChartContainerVisibleConstraint => ConstraintChartContainerVisible;

        /// <inheritdoc />
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // Runs before anything else touches DetailsStackView, because it reads the arranged
            // subviews by fixed index and only then appends the regrouped rows to the end.
            InitializeDetailsStackView();

            TransactionsAreFinalDisclaimerView.DisclaimerText = OrderResources.WeTryOurBestOrderDisclaimer;
            // Automatic row height lets each cell size itself from its constraints; 65 points is
            // only the starting guess used before cells are measured.
            OrderConfirmationTableView.RowHeight = UITableView.AutomaticDimension;
            OrderConfirmationTableView.EstimatedRowHeight = 65f;
            OrderConfirmationTableView.SeparatorColor = AppColors.LineColor;
        }

        /// <inheritdoc />
        protected override void SetupTexts()
        {
           
        }

        /// <inheritdoc />
        protected override void Bind([NotNull] MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, CryptoOrderConfirmationViewModel> set)
        {
            base.Bind(set);

            // The header reads the received amount from the quote's formatted quantity but the
            // paid amount from QuoteValue on the view model.
            set.Bind(CryptoOrderConfirmationHeaderView).For(v => v.Market).To(vm => vm.Market);
            set.Bind(CryptoOrderConfirmationHeaderView).For(v => v.AmountReceived).To(vm => vm.Quote.FormattedQuantity);
            set.Bind(CryptoOrderConfirmationHeaderView).For(v => v.AmountPaid).To(vm => vm.QuoteValue);
            set.Bind(CryptoOrderConfirmationHeaderView).For(v => v.OrderStatus).To(vm => vm.OrderStatus);
            set.Bind(CryptoOrderConfirmationHeaderView).For(v => v.ChangePriceVisible).To(vm => vm.IsPriceChangeVisible);
            set.Bind(CryptoOrderConfirmationHeaderView).For(v => v.OrderId).To(vm => vm.OrderId);
            set.Bind(CryptoOrderConfirmationHeaderView).For(v => v.ShowOrderIdForExecutionSummary).To(vm => vm.ShowOrderIdForExecutionSummary);

            set.Bind(CloseButton).To(vm => vm.GoBackCommand);
            set.Bind(HookChartButton).For(v => v.Hidden).To(vm => vm.CryptoChartIsHidden);
            set.Bind(ViewOrdersButton).To(vm => vm.GoToOrdersCommand);
            set.Bind(DoneButton).To(vm => vm.GoToMarketsCommand);
            // Hidden takes IsFulfillableQuote with no inversion, so the final-transaction
            // disclaimer shows only when the quote is not fulfillable.
            set.Bind(TransactionsAreFinalDisclaimerView).For(v => v.Hidden).To(vm => vm.IsFulfillableQuote);

            // The contact view always gets the British phone command and number, whatever the
            // regulation.
            set.Bind(ZeroHashContactsView).For(vm => vm.DisplayPhoneCommand).To(vm => vm.DisplayBritishPhoneCommand);
            set.Bind(ZeroHashContactsView).For(vm => vm.DisplayEmailCommand).To(vm => vm.DisplayEmailCommand);
            //Ambiguous call between countries from regulation, so we are supposed to use the same number
            set.Bind(ZeroHashContactsView).For(vm => vm.WordingWithPhone).To(vm =>vm.RegulationControlData.FirstResult);
            set.Bind(ZeroHashContactsView).For(vm => vm.PhoneText).To(vm => vm.BritishPhone);
            set.Bind(ZeroHashContactsView).For(vm => vm.EmailText).To(vm => vm.Email);

            // The disclaimer's label tap and the full-disclosure button run the same command, so
            // both open the same disclosure.
            set.Bind(CryptoDisclaimerView).For(vm => vm.AllLabelClickedCommand).To(vm=>vm.ShowFullDisclosureCommand);
            
            set.Bind(FullDisclosureButton).To(vm=>vm.ShowFullDisclosureCommand);

            // Assigned once rather than bound: the button keeps this command instance even if the
            // view model later exposes a different one.
            HookChartButton.TapCommand = ViewModel.ToggleChartCommand;

            // The data source receives an accordion view model that wraps this controller's view
            // model, and is then set as the table's source.
            var optionsDataSource =
                     new CryptoOrderConfirmationDataSource(
                         new CryptoOrderConfirmationAccordionSearchViewModel(ViewModel));
                 OrderConfirmationTableView.Source = optionsDataSource;

           
        }

        /// <inheritdoc />
        protected override void StyleViews([NotNull] MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, CryptoOrderConfirmationViewModel> set)
        {
            base.StyleViews(set);
        }

        private void InitializeDetailsStackView()
        {
            // Both calls pass the same end bound, the arranged-subview count minus two, and differ
            // only in the start offset: 0 for labels, 1 for values. With 14 arranged subviews the
            // bound is 12. Every index in this method is read before any row is appended, so these
            // counts are the original ones.
            var labelCollection = CreateArrangedViews(DetailsStackView.ArrangedSubviews, 0,
                DetailsStackView.ArrangedSubviews.Length - 2);

            var valueCollection = CreateArrangedViews(DetailsStackView.ArrangedSubviews, 1,
                DetailsStackView.ArrangedSubviews.Length - 2);

            // Index 13 is read below, so DetailsStackView must arrive with at least 14 arranged
            // subviews; with fewer, the array access throws.
            var otherLabelCollection = new[] { DetailsStackView.ArrangedSubviews[6] }.ToImmutableList();

            var lastValueCollection = new[] { DetailsStackView.ArrangedSubviews[DetailsStackView.ArrangedSubviews.Length - 1] }.ToImmutableList();

            // Each as cast yields null for a subview that is not a UITextView, and that null is
            // passed on inside the list.
            var linkCollection = new[] {DetailsStackView.ArrangedSubviews[7] as UITextView,DetailsStackView.ArrangedSubviews[11] as UITextView }.ToImmutableList();
            
            var payoutValueCollection = new []
                {
                    DetailsStackView.ArrangedSubviews[12],
                    DetailsStackView.ArrangedSubviews[13]
                }
                .ToImmutableList();
            
            // These five are placed into new horizontal rows below; UIKit gives a view a single
            // superview, so adding each one to a row removes it from where it was.
            var linking = new[]
                {
                    DetailsStackView.ArrangedSubviews[3],
                    DetailsStackView.ArrangedSubviews[7],
                    DetailsStackView.ArrangedSubviews[9],
                    DetailsStackView.ArrangedSubviews[11],
                    DetailsStackView.ArrangedSubviews[13]
                }
                .ToImmutableList();
                       
            _cryptoOrderConfirmationSummarySegmentsView = new CryptoOrderConfirmationSummarySegmentsView(labelCollection);
            _cryptoOrderConfirmationSummaryTextView = new CryptoOrderConfirmationSummaryTextView(otherLabelCollection);
            // The label wrappers stack vertically in one column and the value wrappers in a
            // second; topLabel then sets the two columns side by side with LargeMargin between
            // them.
            var topLabelsViews = new UIStackView(new[] { _cryptoOrderConfirmationSummarySegmentsView.Root,_cryptoOrderConfirmationSummaryTextView.Root })
            {
                      Alignment = UIStackViewAlignment.Fill,
                      Axis = UILayoutConstraintAxis.Vertical,
                      Distribution = UIStackViewDistribution.FillProportionally
                  }.Initialise();

            var cryptoOrderSummaryValuesView = new CryptoOrderSummaryValuesView(valueCollection);
            var cryptoOrderConfirmatoinSummaryValuesView = new CryptoOrderConfirmationSummaryValuesView(linkCollection);
            var topLabelsValueViews = new UIStackView(new[] { cryptoOrderSummaryValuesView.Root,cryptoOrderConfirmatoinSummaryValuesView.Root })
            {
                      Alignment = UIStackViewAlignment.Fill,
                      Axis = UILayoutConstraintAxis.Vertical,
                      Distribution = UIStackViewDistribution.FillProportionally
                  }.Initialise();
            
            var topLabel = new UIStackView(new[] {topLabelsViews, topLabelsValueViews})
            {
                      Alignment = UIStackViewAlignment.Fill,
                      Axis = UILayoutConstraintAxis.Horizontal,
                      Distribution = UIStackViewDistribution.FillProportionally,
                      Spacing = AppStyle.LargeMargin
                  }.Initialise();
            
            // Each row is followed by an empty UIView appended as its own arranged subview, so
            // rows and plain spacer views alternate at the end of DetailsStackView.
            DetailsStackView.AddArrangedSubview(topLabel);
            DetailsStackView.AddArrangedSubview(new UIView());

            // Payout row: the wrapper over subviews 12 and 13 on the left and the wrapper over the
            // last subview on the right, sized in proportion to their content.
            var cryptoOrderConfirmationPayoutValuesViews = new CryptoOrderConfirmationPayoutValuesView(payoutValueCollection);
            var cryptoOrderConfirmationPayoutValueView = new CryptoOrderConfirmationPayoutValueView(lastValueCollection);
            var payoutStackView = new UIStackView(new[] { cryptoOrderConfirmationPayoutValuesViews.Root, cryptoOrderConfirmationPayoutValueView.Root })
            {
                      Alignment = UIStackViewAlignment.Fill,
                      Axis = UILayoutConstraintAxis.Horizontal,
                      Distribution = UIStackViewDistribution.FillProportionally
                  }.Initialise();

            DetailsStackView.AddArrangedSubview(payoutStackView);
            DetailsStackView.AddArrangedSubview(new UIView());

            // Subviews 3 and 7 form the middle row, and 9 and 11 form the bottom row below.
            var middleLabelsStackViews = new UIStackView(new[] {linking[0],linking[1]})
            {
                      Alignment = UIStackViewAlignment.Fill,
                      Axis = UILayoutConstraintAxis.Horizontal,
                      Distribution = UIStackViewDistribution.FillProportionally
                  }.Initialise();
            
            DetailsStackView.AddArrangedSubview(middleLabelsStackViews);
            DetailsStackView.AddArrangedSubview(new UIView());
            
            var bottomLabelsStackViews = new UIStackView(new[] {linking[2],linking[3]})
            {
                      Alignment = UIStackViewAlignment.Fill,
                      Axis = UILayoutConstraintAxis.Horizontal,
                      Distribution = UIStackViewDistribution.FillProportionally
                  }.Initialise();
            
            DetailsStackView.AddArrangedSubview(bottomLabelsStackViews);
            DetailsStackView.AddArrangedSubview(new UIView());
            
            // Subview 13 gets a row of its own, padded by an empty UIView as the second member.
            var bottomLabelsUi1 = linking[4];
            var bottomLabelsUi2 = new UIView();

            DetailsStackView.AddArrangedSubview(new UIStackView(
                      new[]
                      {
                          bottomLabelsUi1, bottomLabelsUi2
                      })
                  {
                      Alignment = UIStackViewAlignment.Fill,
                      Axis = UILayoutConstraintAxis.Horizontal,
                      Distribution = UIStackViewDistribution.FillProportionally
                  }.Initialise());
            
            DetailsStackView.AddArrangedSubview(
                new UIView());
        }
    }
}
