using System;
using System.Linq.Expressions;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The V2 ticket's state and services: the market and side it was opened on, its order types and order, the
    /// chart overlay, and the placing of its order through the V2 place-trade action.
    /// </summary>
    public partial class TradeTicketV2ViewModel : IMvxViewModel<ITradeTicketV2ViewModelParams>
    {
        private readonly IPlaceTradeV2Action _placeTradeV2Action;
        private readonly IUserRepository _clientAccountProvider;
        private readonly IOrderExpirationTypeOptionFactory _orderExpirationTypeOptionFactory;
        private readonly IUiCoordinator _uiCoordinator;
        private readonly IPriceSnapService _priceSnapService;
        private readonly ITradeTicketV2ChartBuilder _chartBuilder;
        private readonly IOnTradeOrderChartBuilder _onTradeOrderBuilder;
        private readonly IWidgetsRepository _widgetsRepository;
        private readonly IHistoryService _history;
        private readonly IAggregatedSettingsService _aggregatedSettingsService;
        private readonly CacheModel _cacheModel = new CacheModel();
        private readonly Relay<bool> keyboardVisibilityRelay = new Relay<bool>();
        private readonly Relay<string> _uiEventTrackingRelay = new Relay<string>();
        private readonly Subject<ITradeErrorPO> currentErrorSubsject = new Subject<ITradeErrorPO>();
        private readonly TradeModelAdditional _tradeModelAdditional = new TradeModelAdditional();

        private bool _allowAutoSelectTransaction;
        private IMvxMessenger _messenger;
        private MvxSubscriptionToken _errorSubscription;
        private MvxSubscriptionToken _directionMessageSub;
        private MvxSubscriptionToken _showHideBottomBarSubscription;
        private IDraleliaQuoteListener _listener;
        private IDisposable _tradeLineTapSubscription;
        private IDisposable _selectedMarketDirectionChangedDispose;
        private IDisposable _snapDisabledDispose;
        private IDisposable _errorDispose;
        private Timer _placeTradeOrderCanExecuteTimer;
        private IOrderExpirationTypeOption _orderDurationsOptionLogicService;
        private TradeOrderOptionsContentSource tradeTicketV2ContentSource;
        private DirectionSelectionHolder directionSelectionHolder;
        private TradeTicketV2CoreContext _tradeOrderModel;

        public TradeTicketV2ViewModel(IPlaceTradeV2Action placeTradeV2Action, IUserRepository userRepository,
            IOrderExpirationTypeOptionFactory orderExpirationTypeOptionFactory, IUiCoordinator uiCoordinator, IPriceSnapService priceSnapService,
            ITradeTicketV2ChartBuilder chartBuilder, IOnTradeOrderChartBuilder onTradeOrderBuilder, IWidgetsRepository widgetsRepository,
            IHistoryService history, IAggregatedSettingsService aggregatedSettingsService)
        {
            _placeTradeV2Action = placeTradeV2Action;
            _clientAccountProvider = userRepository;
            _orderExpirationTypeOptionFactory = orderExpirationTypeOptionFactory;
            _uiCoordinator = uiCoordinator;
            _priceSnapService = priceSnapService;
            _chartBuilder = chartBuilder;
            _onTradeOrderBuilder = onTradeOrderBuilder;
            _widgetsRepository = widgetsRepository;
            _history = history;
            _aggregatedSettingsService = aggregatedSettingsService;
            _errorDispose = currentErrorSubsject.Subscribe(error => CurrentError = error);
        }

        public IMarket Market => NavigationParameter?.Market;

        public IMarketHolder SelectedMarketHolder => this;

        public IMarketDirectionSelectionPO MarketDirectionSelectionPO { get; private set; }

        public TradeTicketV2OrderTypesPO TradeTicketOrderTypesPO { get; private set; }

        public TradeTicketV2CoreContext TradeTicketCoreStrategyContext => _tradeOrderModel;

        public PlaceTradeV2Command PlaceTradeCommand { get; private set; }

        public PlaceTradeOrderState PlaceTradeTradeOrder { get; } = new PlaceTradeOrderState();

        /// <summary>
        /// The order the ticket placed last.
        /// </summary>
        public IPlaceOrderV2Response PlaceOrderResponse { get; private set; }

        public TradeDirection SelectedDirection
        {
            get => directionSelectionHolder?.SelectedDirection ?? TradeDirection.Buy;
            set
            {
                if (directionSelectionHolder != null)
                {
                    directionSelectionHolder.SelectedDirection = value;
                }
            }
        }

        public TransactionTypeWithDirectionV2 TransactionType =>
            TradeTicketOrderTypesPO?.SelectedItem?.TransactionTypeV2 == TransactionTypeV2.Limit
                ? SelectedDirection == TradeDirection.Buy ? TransactionTypeWithDirectionV2.BuyLimit : TransactionTypeWithDirectionV2.SellLimit
                : TradeTicketOrderTypesPO?.SelectedItem?.TransactionTypeV2 == TransactionTypeV2.Stop
                    ? SelectedDirection == TradeDirection.Buy ? TransactionTypeWithDirectionV2.BuyStop : TransactionTypeWithDirectionV2.SellStop
                    : SelectedDirection == TradeDirection.Buy ? TransactionTypeWithDirectionV2.Buy : TransactionTypeWithDirectionV2.Sell;

        public ITradeTicketOrderTypePOBase CurrentSegment => null;

        public bool IsSnapDisabled { get; private set; }

        public int WidgetId { get; set; }

        public DateTime PriceUpdateTimeStamp { get; private set; }

        public string ChartJson { get; private set; }

        public bool IsDisclaimerVisible => false;

        public string ProceedsDisclaimer => null;

        /// <summary>
        /// The navigation hands the parameters to the screen here: they are kept, then the screen prepares itself
        /// with them.
        /// </summary>
        void IMvxViewModel<ITradeTicketV2ViewModelParams>.Prepare(ITradeTicketV2ViewModelParams parameter)
        {
            NavigationParameter = parameter;
            Prepare(parameter);
        }

        public override Task Initialize()
        {
            var parameter = NavigationParameter;
            var direction = parameter.Direction == Direction.Sell ? TradeDirection.Sell : TradeDirection.Buy;
            directionSelectionHolder = new DirectionSelectionHolder(direction);
            directionSelectionHolder.PropertyChanged += OnDirectionChanged;
            TradeTicketOrderTypesPO = new TradeTicketV2OrderTypesPO(parameter.Quantity);
            TradeTicketOrderTypesPO.PropertyChanged += TradeTicketOrderTypesPO_PropertyChanged;
            _orderDurationsOptionLogicService = _orderExpirationTypeOptionFactory?.CreateWithCancelledAndTimeOptions(
                TradeTicketOrderTypesPO.TransactionOrders.OrderExpiration, null, null, true, false);
            _tradeOrderModel = new TradeTicketV2CoreContext(Market,
                direction == TradeDirection.Buy ? SelectedGridDirection.Buy : SelectedGridDirection.Sell,
                () => TradeTicketOrderTypesPO.TransactionOrders.Bet);
            _tradeOrderModel.ErrorChanged += TradeTicketCoreStrategyContextOnErrorChanged;
            PlaceTradeTradeOrder.CanExecuteChanged += OnPlaceTradeTradeOrderCanExecuteChanged;
            PlaceTradeCommand = new PlaceTradeV2Command(PlaceTradeAsync);
            UpdateTradeTicketV2SourceIfNeeded();
            StartTryingToEnablePlaceTradeButton();
            return base.Initialize();
        }

        /// <summary>
        /// A market order of the ticket's size and side, on the user's current trading account.
        /// </summary>
        private async Task PlaceTradeAsync()
        {
            var account = _clientAccountProvider.GetUser().CurrentTradingAccount;
            PlaceOrderResponse = await _placeTradeV2Action.ExecuteGuarded(new MarketTradeV2ActionParams(account.TradingAccountId, Market,
                TradeTicketOrderTypesPO.TransactionOrders.Bet ?? 0, SelectedDirection == TradeDirection.Sell ? Direction.Sell : Direction.Buy));
        }

        /// <summary>
        /// The tapped chart line's price becomes the selected order's price.
        /// </summary>
        private void SetPriceFromTapOnChart(int index)
        {
            var levels = TradeTicketCoreStrategyContext.TransactionCurrentPrice;
            TradeTicketOrderTypesPO.SelectedItem.Price = new[] { levels.Bid, levels.Mid, levels.Offer }[Math.Clamp(index, 0, 2)];
        }

        /// <summary>
        /// Checks every half second whether the order can be placed (a size the market takes); the check stops once it can.
        /// </summary>
        private void StartTryingToEnablePlaceTradeButton()
        {
            _placeTradeOrderCanExecuteTimer?.Dispose();
            _placeTradeOrderCanExecuteTimer = new Timer(_ =>
            {
                var bet = TradeTicketOrderTypesPO?.TransactionOrders.Bet;
                PlaceTradeTradeOrder.CanExecute = bet > 0 && Market?.HasPrice == true && Market.SatisfiesMinimumQuantityForOrder(bet.Value);
            }, null, TimeSpan.Zero, TimeSpan.FromMilliseconds(500));
        }

        /// <summary>
        /// Takes the context's current prices and time (the version of the change is the log's).
        /// </summary>
        private void UpdatePriceIfFromVersion(int version)
        {
            PriceUpdateTimeStamp = TradeTicketCoreStrategyContext.PriceUpdateTimeStamp;
            _tradeModelAdditional.PriceData = new TradeModelPriceData
            {
                Market = Market,
                Bid = TradeTicketCoreStrategyContext.TransactionCurrentPrice.Bid,
                Offer = TradeTicketCoreStrategyContext.TransactionCurrentPrice.Offer
            };
        }

        /// <summary>
        /// Limit and stop orders are placed at a price; a market order is not.
        /// </summary>
        private static bool ShouldUsePriceFromTradeTicketContextChanged(TransactionTypeV2? transactionType) =>
            transactionType == TransactionTypeV2.Limit || transactionType == TransactionTypeV2.Stop;

        /// <summary>
        /// The order's expiry goes to the expiry option the order options show.
        /// </summary>
        private void SetExpirationToTransactionIfNeededAndOptionIsSpecific()
        {
            if (_orderDurationsOptionLogicService != null)
            {
                _orderDurationsOptionLogicService.ExpiryType = TradeTicketOrderTypesPO.TransactionOrders.OrderExpiration;
            }
        }

        private string CompileUIEvents(bool isStart) =>
            $"{(isStart ? "Start" : "End")}:{TradeTicketOrderTypesPO.SelectedItem?.TransactionTypeV2}:{TradeTicketOrderTypesPO.TransactionOrders.Bet}";

        private static string RetriveMemberName<T>(Expression<Func<T, object>> member) =>
            (member.Body as MemberExpression ?? (MemberExpression)((UnaryExpression)member.Body).Operand).Member.Name;

    }
}
