using System.Linq;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Base
{
    /// <summary>
    /// The rows a trade's confirmations show (price, quantity, stop and limit, profit or loss, the
    /// chart hook and the position row), built from the confirmed position and its associated
    /// positions.
    /// </summary>
    public abstract partial class TradeConfirmationViewModelBase
    {
        protected IAssociatedPositionsPO associatedPositionsPO;
        protected PositionPOAdapter positionPO;
        protected ChartHookPO chartHookPO;
        protected OrderConfirmationOrderSummaryItemPO _gainLossItem;

        public PositionPOAdapter PositionPO
        {
            get => positionPO;
            protected set => SetProperty(ref positionPO, value);
        }

        /// <summary>
        /// The trade just confirmed, as the account now nets it.
        /// </summary>
        protected RecentTradeDto RecentTradeDto { get; set; }

        protected TradeOrderData OrderData { get; set; } = new TradeOrderData();

        /// <summary>
        /// The modify-info rows keep their subscriptions across a rebuild; this confirmation has none.
        /// </summary>
        protected bool DoesUseModifyInfoTPO => false;

        protected bool EitherInfoPoOrOrderPOVisible => positionPO != null;

        /// <summary>
        /// The confirmed position's direction, summary and details, set before the base takes the
        /// result (whose setter fills them); gives the position's row.
        /// </summary>
        protected IPositionPO PrepareConfirmedPosition(ITradeConfirmationPrepareParams<Domain.Models.Interfaces.IPosition> parameter)
        {
            var position = parameter.TransactionResult;
            var resultPO = position.Adapt<IPositionPO>();
            Direction = parameter.OriginalDirection;
            RecentTradeDto = new RecentTradeDto(position);
            TransactionSummaryPO = new PresentationObjects.Portfolio.TradeOrderSummaryPO(resultPO, MarketPO, parameter.TradeOrderResponse, parameter.NettedEntryPrice ?? position.OpenPrice);
            TransactionDetailsInfoPO = new TradeConfirmationDetailsInfoPO(position.Market?.Name, resultPO, position.Quantity?.FormattedValue ?? string.Empty);
            return resultPO;
        }

        /// <summary>
        /// Whether the net position row is shown; the full confirmation shows it to NFA users.
        /// </summary>
        protected virtual bool ShowsNetPosition => false;

        /// <summary>
        /// A fractional quantity is shown with the decimals it was placed with.
        /// </summary>
        protected void CheckForFractionalSizeOrder()
        {
            var quantity = RecentTradeDto?.Quantity ?? 0m;
            OrderData.IsFractionalSize = quantity != decimal.Truncate(quantity);
        }

        /// <summary>
        /// The rows go; the current position row is added again and keeps following its position.
        /// </summary>
        protected void UnsubscribeFromAllTPOsIfSubscribed()
        {
            foreach (var subscriber in TransactionConfirmationItems.OfType<PositionPOAdapter>().Where(subscriber => subscriber != positionPO))
                subscriber.UnsubscribeUpdateEvent();
            TransactionConfirmationItems.Clear();
            _gainLossItem = null;
        }

        /// <summary>
        /// The closed part of a trade that reduced or closed a position stands before the rows of the position; true when a
        /// position remains to show.
        /// </summary>
        protected bool AddFullyOrPartialClosedTradeInfoPoIfNeed()
        {
            if (FullyOrPartialClosedTradeInfoPO != null)
                TransactionConfirmationItems.Add(FullyOrPartialClosedTradeInfoPO);
            return positionPO != null;
        }

        protected void AddNetPriceForPushRangePsoOrOrderPO()
        {
            var price = positionPO?.Position.OpenPrice ?? RecentTradeDto?.OpenPrice;
            if (price != null)
                AddItem("Price", price.FormattedValue);
        }

        protected void AddQuantityConfirmationItem()
        {
            var quantity = positionPO?.Position.Quantity;
            AddItem("Quantity", quantity?.FormattedValue ?? RecentTradeDto?.Quantity.ToString() ?? PresentationObjects.PresentationObjectsHelper.NotSettedString);
        }

        protected void AddGuaranteedConfiguredHiddenOrTrailingStopInfoPoIfNeed()
        {
            var stop = positionPO?.Position.StopOrder;
            if (stop == null)
                return;
            if (stop.IsGuaranteed)
                AddItem("Guaranteed stop", stop.TriggerPrice?.FormattedValue);
            else if (stop.TrailingDistance != null)
                AddItem("Trailing stop", positionPO.TrailingStopDescription);
        }

        protected void AddStopLimitConfirmationItemIfNeed()
        {
            var position = positionPO?.Position;
            if (position?.StopOrder != null && !position.StopOrder.IsGuaranteed && position.StopOrder.TrailingDistance == null)
                AddItem("Stop", position.StopOrder.TriggerPrice?.FormattedValue);
            if (position?.LimitOrder != null)
                AddItem("Limit", position.LimitOrder.TriggerPrice?.FormattedValue);
        }

        protected void AddGainLossInfoPoIfNeed()
        {
            var profitAndLoss = (positionPO?.PositionPO as PositionPO)?.FormattedProfitAndLoss;
            if (profitAndLoss == null)
                return;
            _gainLossItem = AddItem("Profit/Loss", profitAndLoss);
        }

        protected void AddChartHookPoToTop()
        {
            if (ChartContainerPO == null)
                return;
            chartHookPO ??= new ChartHookPO(ChartContainerPO);
            if (!TransactionConfirmationItems.Contains(chartHookPO))
                TransactionConfirmationItems.Insert(0, chartHookPO);
        }

        /// <summary>
        /// The position row stands after the rows of the trade, before any row an order adds.
        /// </summary>
        protected void AddTransactionInfoPoBeforeProhibitMergingOrder()
        {
            if (positionPO != null)
                TransactionConfirmationItems.Add(positionPO);
        }

        protected void PutGainsAndLossesOnTopAndSetupItems()
        {
            if (_gainLossItem == null)
                return;
            TransactionConfirmationItems.Remove(_gainLossItem);
            TransactionConfirmationItems.Insert(0, _gainLossItem);
        }

        protected void AddConfirmationCoreConditionPO()
        {
            if (ShowsNetPosition)
                AddItem("Net position", RecentTradeDto.NetPosition.ToString());
        }

        /// <summary>
        /// A retry row needs the lesson guide's factories, which this app does not have.
        /// </summary>
        protected void AddRetryPoIfsLessonGuideFactoryAreNotNull()
        {
        }

        protected void UpdateConfirmationItemsForPropertyChange(string propertyName)
        {
            // The position's changes come from the price and the trade-margin streams, each on its own thread: one rebuild at a time.
            lock (TransactionConfirmationItems)
                AddTradeConfirmationItems();
            RaisePropertyChanged(propertyName);
        }

        protected OrderConfirmationOrderSummaryItemPO AddItem(string text, string value)
        {
            var item = new OrderConfirmationOrderSummaryItemPO(text, LabelStyle.Default, value ?? PresentationObjects.PresentationObjectsHelper.NotSettedString, LabelStyle.Default);
            TransactionConfirmationItems.Add(item);
            return item;
        }
    }
}
