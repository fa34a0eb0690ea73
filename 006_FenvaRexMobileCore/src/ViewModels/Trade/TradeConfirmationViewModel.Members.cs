using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    /// <summary>
    /// What the trade confirmation keeps beside its own members: the confirmed position's row and
    /// summary, its associated positions, the services it is given, and its rows (price, quantity,
    /// stop and limit, profit or loss) rebuilt when the position changes.
    /// </summary>
    public partial class TradeConfirmationViewModel :
        IInjector<ICreatePositionPOFactory>, IInjector<IDataManagerService>, IInjector<IUserRepository>
    {
        private IAssociatedPositionsPO associatedPositionsPO;
        private IAutoRolloverSelectableTransactionOption autoRolloverOption;
        private PositionPOAdapter positionPO;
        private ChartHookPO chartHookPO;
        private IDataManagerService dataManagerService;
        private IUserRepository _userRepository;
        private OrderConfirmationOrderSummaryItemPO _gainLossItem;

        public PositionPOAdapter PositionPO
        {
            get => positionPO;
            private set => SetProperty(ref positionPO, value);
        }

        public bool IsNfaUser => _userRepository != null && _userRepository.TryGetUser(out var user) && user.Roles?.IsNfaUser == true;

        public bool ShowTakeProfitStopLossOptionLabel => ShowTakeProfitStopLossOption;

        public bool IsAutoRolloverSelected => associatedPositionsPO?.AutoRolloverAvailable?.OptionAsBoolean ?? positionPO?.Position.AutoRollover ?? false;

        IAssociatedPositionsPO ITradeConfirmationViewModel.AssociatedPositionsPO => associatedPositionsPO;

        /// <summary>
        /// Whether the trade modified an offer: null when it made no offer.
        /// </summary>
        public bool? ShouldModifyOffer { get; set; }

        /// <summary>
        /// The financial bet of the associated positions; null when there is none.
        /// </summary>
        public IFinancialBetPO FinancialBetPOModel { get; private set; }

        protected ICreatePositionPOFactory CreatePositionPOFactory { get; private set; }

        /// <summary>
        /// The trade just confirmed, as the account now nets it.
        /// </summary>
        protected RecentTradeDto RecentTradeDto { get; private set; }

        protected TradeOrderData OrderData { get; private set; } = new TradeOrderData();

        /// <summary>
        /// The modify-info rows keep their subscriptions across a rebuild; this confirmation has none.
        /// </summary>
        protected bool DoesUseModifyInfoTPO => false;

        protected bool EitherInfoPoOrOrderPOVisible => positionPO != null;

        public void Inject(ICreatePositionPOFactory service) => CreatePositionPOFactory = service;

        public void Inject(IDataManagerService service) => dataManagerService = service;

        public void Inject(IUserRepository service) => _userRepository = service;

        /// <summary>
        /// The summary and the details of the confirmed position come first (the result's setter fills
        /// them), then the associated positions, which build the position row.
        /// </summary>
        public override void Prepare(ITradeConfirmationPrepareParams<IPosition> parameter)
        {
            var position = parameter.TransactionResult;
            var resultPO = position.Adapt<IPositionPO>();
            Direction = position.Direction;
            RecentTradeDto = new RecentTradeDto(position);
            TransactionSummaryPO = new TradeOrderSummaryPO(resultPO, MarketPO, parameter.TradeOrderResponse, parameter.NettedEntryPrice ?? position.OpenPrice);
            TransactionDetailsInfoPO = new TradeConfirmationDetailsInfoPO(position.Market?.Name, resultPO, position.Quantity?.FormattedValue ?? string.Empty);
            base.Prepare(parameter);

            var associated = new AssociatedPositionsPO();
            associated.SetSubmittingTransaction(new OrderWithContractModel(position));
            AssociatedPositionsPO = associated;
        }

        private void OnInstrumentPricesReceivedChanged(object sender, System.EventArgs e) =>
            UpdateConfirmationItemsForPropertyChange(nameof(IMarket.MarketPrice));

        private void EnsureOrderPOIsSubscribedForChanges() => positionPO?.SubscribeUpdateEvent();

        /// <summary>
        /// A fractional quantity is shown with the decimals it was placed with.
        /// </summary>
        private void CheckForFractionalSizeOrder()
        {
            var quantity = RecentTradeDto?.Quantity ?? 0m;
            OrderData.IsFractionalSize = quantity != decimal.Truncate(quantity);
        }

        private void AddPositionDetailsForSetupOrder(IAssociatedPositionsSetupOrderPO setupOrderPO, PositionPOAdapter newPositionPO)
        {
            if (setupOrderPO != null)
                setupOrderPO.AssociatedQuantity = newPositionPO.Position.Quantity;
        }

        private void UnsubscribeFromAllTPOsIfSubscribed()
        {
            foreach (var subscriber in TransactionConfirmationItems.OfType<PositionPOAdapter>())
                subscriber.UnsubscribeUpdateEvent();
            TransactionConfirmationItems.Clear();
            _gainLossItem = null;
        }

        private void AddNetPriceForPushRangePsoOrOrderPO()
        {
            var price = positionPO?.Position.OpenPrice ?? RecentTradeDto?.OpenPrice;
            if (price != null)
                AddItem("Price", price.FormattedValue);
        }

        private void AddQuantityConfirmationItem()
        {
            var quantity = positionPO?.Position.Quantity;
            AddItem("Quantity", quantity?.FormattedValue ?? RecentTradeDto?.Quantity.ToString() ?? PresentationObjects.PresentationObjectsHelper.NotSettedString);
        }

        private void AddGuaranteedConfiguredHiddenOrTrailingStopInfoPoIfNeed()
        {
            var stop = positionPO?.Position.StopOrder;
            if (stop == null)
                return;
            if (stop.IsGuaranteed)
                AddItem("Guaranteed stop", stop.TriggerPrice?.FormattedValue);
            else if (stop.TrailingDistance != null)
                AddItem("Trailing stop", positionPO.TrailingStopDescription);
        }

        private void AddStopLimitConfirmationItemIfNeed()
        {
            var position = positionPO?.Position;
            if (position?.StopOrder != null && !position.StopOrder.IsGuaranteed && position.StopOrder.TrailingDistance == null)
                AddItem("Stop", position.StopOrder.TriggerPrice?.FormattedValue);
            if (position?.LimitOrder != null)
                AddItem("Limit", position.LimitOrder.TriggerPrice?.FormattedValue);
        }

        private void AddGainLossInfoPoIfNeed()
        {
            var profitAndLoss = (positionPO?.PositionPO as PositionPO)?.FormattedProfitAndLoss;
            if (profitAndLoss == null)
                return;
            _gainLossItem = AddItem("Profit/Loss", profitAndLoss);
        }

        private void AddChartHookPoToTop()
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
        private void AddTransactionInfoPoBeforeProhibitMergingOrder()
        {
            if (positionPO != null)
                TransactionConfirmationItems.Add(positionPO);
        }

        private void PutGainsAndLossesOnTopAndSetupItems()
        {
            if (_gainLossItem == null)
                return;
            TransactionConfirmationItems.Remove(_gainLossItem);
            TransactionConfirmationItems.Insert(0, _gainLossItem);
        }

        private void AddConfirmationCoreConditionPO()
        {
            if (NfaPositionVisible)
                AddItem("Net position", RecentTradeDto.NetPosition.ToString());
        }

        /// <summary>
        /// A retry row needs the lesson guide's factories, which this app does not have.
        /// </summary>
        private void AddRetryPoIfsLessonGuideFactoryAreNotNull()
        {
        }

        private void UpdateConfirmationItemsForPropertyChange(string propertyName)
        {
            AddTradeConfirmationItems();
            RaisePropertyChanged(propertyName);
        }

        private OrderConfirmationOrderSummaryItemPO AddItem(string text, string value)
        {
            var item = new OrderConfirmationOrderSummaryItemPO(text, LabelStyle.Default, value ?? PresentationObjects.PresentationObjectsHelper.NotSettedString, LabelStyle.Default);
            TransactionConfirmationItems.Add(item);
            return item;
        }
    }

    /// <summary>
    /// The confirmation's row that hooks the market's chart in, shown or hidden.
    /// </summary>
    public class ChartHookPO : POBase
    {
        private bool _isVisible = true;

        public ChartHookPO(ChartContainerPO chartContainerPO)
        {
            ChartContainerPO = chartContainerPO;
        }

        public ChartContainerPO ChartContainerPO { get; }

        public bool IsVisible { get => _isVisible; set => SetProperty(ref _isVisible, value); }
    }

    /// <summary>
    /// The trade just confirmed: its quantity, opening price and the net position (signed: a sell is
    /// short) it leaves on the market.
    /// </summary>
    public class RecentTradeDto
    {
        public RecentTradeDto(IPosition position)
        {
            Quantity = position.Quantity?.Value ?? 0m;
            OpenPrice = position.OpenPrice;
            NetPosition = position.Direction == Direction.Sell ? -Quantity : Quantity;
        }

        public decimal Quantity { get; }

        public IFormattedDecimal OpenPrice { get; }

        public decimal NetPosition { get; }
    }

    /// <summary>
    /// How the confirmed trade was placed.
    /// </summary>
    public class TradeOrderData
    {
        /// <summary>
        /// Whether the trade opens a position from one it fully closed.
        /// </summary>
        public bool ShouldOpenFromFullyClosed { get; set; }

        public bool IsFractionalSize { get; set; }
    }

    /// <summary>
    /// The submitted position with the market it was placed on.
    /// </summary>
    public class OrderWithContractModel : IOrderWithContractModel
    {
        public OrderWithContractModel(IPosition position)
        {
            Position = position;
        }

        public IPosition Position { get; }

        public IMarket Market => Position.Market;
    }

    /// <summary>
    /// The details of a confirmed trade: its market as title, its position row and quantity.
    /// </summary>
    public class TradeConfirmationDetailsInfoPO : TransactionResultDetailsInfoPOBase<IPositionPO>
    {
        public TradeConfirmationDetailsInfoPO(string title, IPositionPO positionPO, string adjustedQuantity)
            : base(title, positionPO, adjustedQuantity)
        {
        }
    }
}
