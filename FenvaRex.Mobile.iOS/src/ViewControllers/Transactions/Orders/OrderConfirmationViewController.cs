/*
 * Confirms a placed order: the shared confirmation base handles the chart, table and buttons, and
 * this class maps its outlets onto the base's abstract properties. Bind ties the order's type,
 * quantity, stop and limit prices and the quote's market status to the changeable order info view,
 * with converters producing text, segment arrays and visibility. After load, a details stack view
 * is built in code and filled once with the order id, market status and transaction date and time.
 * Those details are assigned, not bound, so later changes to the order do not update them.
 */
using System;
using FenvaRex.Domain.Enums.Chart;
using FenvaRex.Domain.Enums.Order;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Services;
using FenvaRex.Mobile.iOS.Sources;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Transactions.Base;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.iOS.Views.Portfolio;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Orders
{
    [CiModalPresentation(ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext, ShouldConcealViewModelBeneath = true)]
    [Register("OrderConfirmationViewController")]
    public class OrderConfirmationViewController : ConfirmationViewControllerBase<OrderConfirmationViewModel, IOrder, IOrderPO>
    {
        TradeOrderSummarySegmentsView _tradeOrderSummarySegmentsView;
        TradeOrderSummaryTextView _tradeOrderSummaryTextView;

        #region PROPERTIES

        /// <summary>
        /// Each override below hands the base class an outlet from the designer file;
        /// ChartFloatingButton serves as both the hook button and the floating chart button.
        /// </summary>
        protected override CiSimpleChartView ChartContainer => ChartView;

        protected override CiButton HookChartButton => ChartFloatingButton;

        protected override CiButton BaseChartFloatingButton => ChartFloatingButton;

        protected override NSLayoutConstraint ChartContainerHiddenConstraint => ConstraintChartContainerHidden;

        protected override NSLayoutConstraint ChartContainerVisibleConstraint => ConstraintChartContainerVisible;

        protected override UITableView ConfirmationTableView => OrderConfirmationTableView;

        protected override CiButton DoneOrCancelButtonBase => DoneButton;

        protected override CiButton ViewPortfolioOrUpdateButtonBase => ViewOrdersButton;

        protected override UIView BaseButtonsBackgroundView => ButtonsBackgroundView;

        protected override UIButton BaseCloseButton => CloseButton;

        protected override NSLayoutConstraint BaseTableViewToDetailsStackViewConstraint => TableViewToDetailsStackViewConstraint;

        #endregion

        #region OVERRIDE METHODS

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // Runs after base.ViewDidLoad, so the outlets and the view model are in place when the
            // details are read once from the order.
            InitializeDetailsStackView();
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, OrderConfirmationViewModel> set)
        {
            base.Bind(set);

            // The order type appears in two places, the main section and the open-order section,
            // both through TypeToTextConverter.
            set.Bind(TradeOrderInfoChangeableView)
               .For(tov => tov.OrderTypeTextView.Text)
               .To(vm => vm.Order.Type)
               .WithConversion<TypeToTextConverter<string>>();

            set.Bind(TradeOrderInfoChangeableView)
               .For(tov => tov.OpenOrderTextView.Text)
               .To(vm => vm.Order.Type)
               .WithConversion<TypeToTextConverter<string>>();

            // The segment titles for both sections come from the quote's market status, converted
            // into a string array of order types.
            set.Bind(TradeOrderInfoChangeableView)
               .For(tov => tov.OrderTypeSegmentsView.Segments)
               .To(vm => vm.QuoteSubscription.MarketStatus)
               .WithConversion<MarketStatusToOrderType<string[]>>();

            set.Bind(TradeOrderInfoChangeableView)
               .For(tov => tov.OpenOrderSegmentsView.Segments)
               .To(vm => vm.QuoteSubscription.MarketStatus)
               .WithConversion<MarketStatusToOrderType<string[]>>();

            // Quantity is shown as text in both sections through ValueToStringConverter.
            set.Bind(TradeOrderInfoChangeableView)
               .For(tov => tov.QuantityTextView.Text)
               .To(vm => vm.Order.Quantity)
               .WithConversion<ValueToStringConverter>();

            set.Bind(TradeOrderInfoChangeableView)
               .For(tov => tov.OpenOrderQuantityTextView.Text)
               .To(vm => vm.Order.Quantity)
               .WithConversion<ValueToStringConverter>();

            // The stop value text view is hidden by the stop price and the limit value text view
            // by the limit price, so each field shows or hides on its own.
            set.Bind(TradeOrderInfoChangeableView.StopValueTextView)
               .For("Hidden")
               .To(vm => vm.Order.StopPrice)
               .WithConversion<CheckValueToHidden<double?>>();

            // Stop price text for both sections; its visibility is bound separately above.
            set.Bind(TradeOrderInfoChangeableView)
               .For(tov => tov.StopValueTextView.Text)
               .To(vm => vm.Order.StopPrice)
               .WithConversion<StopPriceToTextConverter<double?>>();

            set.Bind(TradeOrderInfoChangeableView)
               .For(tov => tov.OpenOrderStopValueTextView.Text)
               .To(vm => vm.Order.StopPrice)
               .WithConversion<StopPriceToTextConverter<double?>>();

            set.Bind(TradeOrderInfoChangeableView.LimitValueTextView)
               .For("Hidden")
               .To(vm => vm.Order.LimitPrice)
               .WithConversion<CheckValueToHidden<double?>>();

            set.Bind(TradeOrderInfoChangeableView)
               .For("Text")
               .To(vm => vm.Order.LimitPrice)
               .WithConversion<LimitPriceToTextConverter<double?>>();

            // Limit price text goes to LimitValueTextView through LimitPriceToTextConverter; its
            // visibility is bound just above.
            set.Bind(TradeOrderInfoChangeableView.LimitValueTextView)
               .For("Text")
               .To(vm => vm.Order.LimitPrice)
               .WithConversion<LimitPriceToTextConverter<double?>>();
        }

        #endregion

        #region PRIVATE METHODS

        void InitializeDetailsStackView()
        {
            // Created in code rather than taken from an outlet, then constrained inside the
            // DetailsStackView outlet.
            var detailHardcodedStackView = TradeConfirmationDetailsHardcodedStackView.Create();

            ToSetStackViewConstraints(detailHardcodedStackView, DetailsStackView);

            detailHardcodedStackView.OrderIdTextView.Text = ViewModel.Order.OrderId.ToString();

            // A single segment holding the market status value's ToString text.
            detailHardcodedStackView.MarketStatusSegmentsView.Segments = new[]
                                                                         {
                                                                             ViewModel.QuoteSubscription.MarketStatus.ToString(),
                                                                         };

            // When the order has no transaction date, the current UTC time is used instead.
            var date = ViewModel.Order.TransactionDate ?? DateTimeOffset.UtcNow;

            // Day and month are not zero-padded, so day 5 of month 3 prints as 5/3; with no
            // TransactionTime the time comes from the date as 24-hour HH:mm:ss, otherwise
            // TransactionTime is printed as it stands.
            detailHardcodedStackView.TransactionDateTextView.Text = $"{date.Day}/{date.Month}/{date.Year + " " + (ViewModel.Order.TransactionTime == null ? date.ToString("HH:mm:ss") : ViewModel.Order.TransactionTime)}";

            // The transaction id and level fields are left empty.
            detailHardcodedStackView.TransactionIdTextView.Text = "";

            detailHardcodedStackView.LevelTextView.Text = "";
        }

        #endregion

        #region OUTLETS

        [Outlet] UIView ButtonsBackgroundView { get; set; }

        [Outlet] CiSimpleChartView ChartView { get; set; }

        [Outlet] CiButton ChartFloatingButton { get; set; }

        [Outlet] UIButton CloseButton { get; set; }

        [Outlet] NSLayoutConstraint ConstraintChartContainerHidden{ get; set; }

        [Outlet] NSLayoutConstraint ConstraintChartContainerVisible{ get; set; }

        [Outlet] UIStackView DetailsStackView { get; set; }

        [Outlet] CiButton DoneButton { get; set; }

        [Outlet] UITableView OrderConfirmationTableView { get; set; }

        [Outlet] NSLayoutConstraint TableViewToDetailsStackViewConstraint { get; set; }

        [Outlet] TradeOrderInfoChangeableView TradeOrderInfoChangeableView { get; set; }

        [Outlet] CiButton ViewOrdersButton { get; set; }

        void ReleaseDesignerOutlets()
        {
        }

        #endregion
    }
}
