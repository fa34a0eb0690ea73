using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    /// <summary>
    /// What the mini order confirmation keeps beside its rows: the params it is built with, the
    /// placed order and its row, and the rows of the order (type, level, quantity, its stop and
    /// limit).
    /// </summary>
    public partial class OrderMiniConfirmationViewModel
    {
        private readonly ITradeConfirmationPrepareParams<IOrder> _prepareParams;
        private IOrderPO _orderPO;

        public OrderMiniConfirmationViewModel(ITradeConfirmationPrepareParams<IOrder> prepareParams)
        {
            _prepareParams = prepareParams;
        }

        public string NavigationButtonTitle => "View order";

        /// <summary>
        /// Whether a stop or limit is attached to the order, to be placed once it fills.
        /// </summary>
        public bool IsContingentOrder { get; private set; }

        protected IOrder Order => _orderPO?.Order;

        protected OrderConfirmationPOFactory CreatePOFactory => new OrderConfirmationPOFactory(Order);

        protected bool EitherInfoPoOrOrderPOVisible => _orderPO != null;

        /// <summary>
        /// The order's summary and details, set before the base takes the result.
        /// </summary>
        public override void Prepare(ITradeConfirmationPrepareParams<IOrder> parameter)
        {
            var order = parameter.TransactionResult;
            _orderPO = order.Adapt<IOrderPO>();
            Direction = order.Direction;
            TransactionSummaryPO = new TradeOrderSummaryPO(_orderPO, MarketPO, parameter.TradeOrderResponse);
            TransactionDetailsInfoPO = new OrderConfirmationDetailsInfoPO(order.Market?.Name, _orderPO, order.Quantity?.FormattedValue ?? string.Empty);
            base.Prepare(parameter);
        }

        /// <summary>
        /// Prepares from the params it was built with, builds its rows and reads the result again.
        /// </summary>
        public async Task PrepareAndRefresh()
        {
            Prepare(_prepareParams);
            await InitializeViewModel();
            await Refresh();
        }

        private void DetermineIfContingentOrder() => IsContingentOrder = Order?.StopOrder != null || Order?.LimitOrder != null;

        private void UnsubscribeFromAllTPOsIfSubscribed() => TransactionConfirmationItems.Clear();

        private void AddConfirmationItem(IPOBase item) => TransactionConfirmationItems.Add(item);

        private void AddNetPriceForPushRangePsoOrOrderPO() => AddItem("Price", Order?.TriggerPrice?.FormattedValue);

        private void AddQuantityConfirmationItem() => AddItem("Quantity", Order?.Quantity?.FormattedValue);

        private void AddGuaranteedConfiguredHiddenOrTrailingStopInfoPoIfNeed()
        {
            var stop = Order?.StopOrder;
            if (stop?.IsGuaranteed == true)
                AddItem("Guaranteed stop", stop.TriggerPrice?.FormattedValue);
            else if (stop?.TrailingDistance != null)
                AddItem("Trailing stop", stop.TrailingDistance.FormattedValue);
        }

        private void AddStopLimitConfirmationItemIfNeed()
        {
            var stop = Order?.StopOrder;
            if (stop != null && !stop.IsGuaranteed && stop.TrailingDistance == null)
                AddItem("Stop", stop.TriggerPrice?.FormattedValue);
            if (Order?.LimitOrder != null)
                AddItem("Limit", Order.LimitOrder.TriggerPrice?.FormattedValue);
        }

        /// <summary>
        /// An order not yet filled has no profit or loss to show.
        /// </summary>
        private void AddGainLossInfoPoIfNeed()
        {
        }

        /// <summary>
        /// With no profit or loss row, the rows keep their order.
        /// </summary>
        private void PutGainsAndLossesOnTopAndSetupItems()
        {
        }

        private void AddConfirmationCoreConditionPO()
        {
            if (IsContingentOrder)
                AddItem("Attached", "Stop/limit placed when the order fills");
        }

        /// <summary>
        /// A retry row needs the lesson guide's factories, which this app does not have.
        /// </summary>
        private void AddRetryPoIfsLessonGuideFactoryAreNotNull()
        {
        }

        private void AddItem(string text, string value) =>
            AddConfirmationItem(OrderConfirmationPOFactory.Row(text, value));
    }

    /// <summary>
    /// The rows an order's confirmation builds from the order.
    /// </summary>
    public class OrderConfirmationPOFactory(IOrder order)
    {
        /// <summary>
        /// The order's type: a stop or a limit.
        /// </summary>
        public IPOBase OrderTypeDescriptionPO() => Row("Order type", order?.Type.ToString());

        internal static IPOBase Row(string text, string value) =>
            new OrderConfirmationOrderSummaryItemPO(text, LabelStyle.Default, value ?? PresentationObjects.PresentationObjectsHelper.NotSettedString, LabelStyle.Default);
    }
}
