/*
 * Runs the V2 trade ticket's view model: navigation hands it the ticket parameters, then
 * Initialize has the core strategy context pick the market's strategy, take the parameters and
 * load, and only after that wires the ticket's own state on top. The side lives in a
 * DirectionSelectionHolder that Initialize creates, so until then SelectedDirection reads Buy and
 * writes to it are dropped. Placing goes through PlaceTradeCommand, whose enabled state comes from
 * a half-second timer that checks the market's price and the selected order type. Chart taps and
 * price updates read the context's current prices, and a tap writes the chosen price into the
 * selected order type.
 */
using System;
using System.Linq.Expressions;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The V2 ticket's state and services: the market and side it was opened on, the core strategy context that holds
    /// its order types and places the selected one's order, and the chart overlay.
    /// </summary>
    public partial class TradeTicketV2ViewModel : IMvxViewModel<ITradeTicketV2ViewModelParams>
    {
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
        /// <summary>
        /// Each error pushed on this subject becomes CurrentError through the subscription the
        /// constructor keeps in _errorDispose.
        /// </summary>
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
        /// <summary>
        /// Polling timer for the place button's state; StartTryingToEnablePlaceTradeButton disposes
        /// the old one before starting a new one.
        /// </summary>
        private Timer _placeTradeOrderCanExecuteTimer;
        private IOrderExpirationTypeOption _orderDurationsOptionLogicService;
        private TradeOrderOptionsContentSource tradeTicketV2ContentSource;
        private DirectionSelectionHolder directionSelectionHolder;
        /// <summary>
        /// Holds the ticket's order types, current prices and price time, and places the order.
        /// </summary>
        private readonly ITradeTicketCoreStrategyContext _tradeOrderModel;

        public TradeTicketV2ViewModel(ITradeTicketCoreStrategyContext tradeTicketCoreStrategyContext, IUserRepository userRepository,
            IOrderExpirationTypeOptionFactory orderExpirationTypeOptionFactory, IUiCoordinator uiCoordinator, IPriceSnapService priceSnapService,
            ITradeTicketV2ChartBuilder chartBuilder, IOnTradeOrderChartBuilder onTradeOrderBuilder, IWidgetsRepository widgetsRepository,
            IHistoryService history, IAggregatedSettingsService aggregatedSettingsService)
        {
            _tradeOrderModel = tradeTicketCoreStrategyContext;
            _clientAccountProvider = userRepository;
            _orderExpirationTypeOptionFactory = orderExpirationTypeOptionFactory;
            _uiCoordinator = uiCoordinator;
            _priceSnapService = priceSnapService;
            _chartBuilder = chartBuilder;
            _onTradeOrderBuilder = onTradeOrderBuilder;
            _widgetsRepository = widgetsRepository;
            _history = history;
            _aggregatedSettingsService = aggregatedSettingsService;
            // From here on, every error pushed on the subject is set as CurrentError.
            _errorDispose = currentErrorSubsject.Subscribe(error => CurrentError = error);
            // Available from construction, unlike PlaceTradeCommand, which only exists once
            // Initialize has created it.
            CloseViewCommand = new MvxAsyncCommand(() => NavigationService.Close(this));
        }

        /// <summary>
        /// Null until Prepare has set the navigation parameter.
        /// </summary>
        public IMarket Market => NavigationParameter?.Market;

        /// <summary>
        /// The view model serves as its own market holder.
        /// </summary>
        public IMarketHolder SelectedMarketHolder => this;

        public IMarketDirectionSelectionPO MarketDirectionSelectionPO => _tradeOrderModel.MarketDirectionSelectionPO;

        public ITradeTicketOrderTypesPO TradeTicketOrderTypesPO => _tradeOrderModel.TradeTicketOrderTypesPO;

        public ITradeTicketCoreStrategyContext TradeTicketCoreStrategyContext => _tradeOrderModel;

        /// <summary>
        /// Stays null until Initialize creates it.
        /// </summary>
        public PlaceTradeV2Command PlaceTradeCommand { get; private set; }

        public PlaceTradeOrderState PlaceTradeTradeOrder { get; } = new PlaceTradeOrderState();

        public TradeDirection SelectedDirection
        {
            // Reads Buy until Initialize creates the holder, and the setter does nothing before
            // then. After that, only a real change raises the holder's "Direction" notification,
            // which Initialize routes to OnDirectionChanged.
            get => directionSelectionHolder?.SelectedDirection ?? TradeDirection.Buy;
            set
            {
                if (directionSelectionHolder != null)
                {
                    directionSelectionHolder.SelectedDirection = value;
                }
            }
        }

        /// <summary>
        /// With no selected order type this is the default value. Only Sell maps to Direction.Sell;
        /// Buy and None both ask for the buy variant.
        /// </summary>
        public TransactionTypeWithDirectionV2 TransactionType =>
            TradeTicketOrderTypesPO?.SelectedCollectionItem == null
                ? default
                : TradeTicketOrderTypesPO.GetCurrentTransactionTypeWithDirection(SelectedDirection == TradeDirection.Sell ? Direction.Sell : Direction.Buy);

        public ITradeTicketOrderTypePOBase CurrentSegment => TradeTicketOrderTypesPO?.SelectedCollectionItem;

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
            // Initialize reads NavigationParameter, so this must run first; MvvmCross calls
            // Prepare before Initialize.
            NavigationParameter = parameter;
            Prepare(parameter);
        }

        /// <summary>
        /// The core strategy context takes the strategy for the ticket's market and prepares its order types on the
        /// ticket's side, at the ticket's size.
        /// </summary>
        public override async Task Initialize()
        {
            var parameter = NavigationParameter;
            // Any side other than Sell opens the ticket on Buy.
            var direction = parameter.Direction == Direction.Sell ? TradeDirection.Sell : TradeDirection.Buy;
            // The context is set up in this order: the strategy for the market, the parameters,
            // its event wiring, then its async load. The ticket's own handlers are attached only
            // after that load.
            _tradeOrderModel.SetStrategy(Market);
            _tradeOrderModel.Prepare(parameter);
            _tradeOrderModel.OnAttachEvents();
            await _tradeOrderModel.InitializeAsync();
            directionSelectionHolder = new DirectionSelectionHolder(direction);
            directionSelectionHolder.PropertyChanged += OnDirectionChanged;
            // Writes the opening quantity into the order summary, after the context has loaded its
            // order types.
            TradeTicketOrderTypesPO.TransactionOrders.Bet = parameter.Quantity;
            TradeTicketOrderTypesPO.PropertyChanged += TradeTicketOrderTypesPO_PropertyChanged;
            // When the factory is null the expiry option stays null, and
            // SetExpirationToTransactionIfNeededAndOptionIsSpecific then does nothing.
            _orderDurationsOptionLogicService = _orderExpirationTypeOptionFactory?.CreateWithCancelledAndTimeOptions(
                TradeTicketOrderTypesPO.TransactionOrders.OrderExpiration, null, null, true, false);
            _tradeOrderModel.ErrorChanged += TradeTicketCoreStrategyContextOnErrorChanged;
            PlaceTradeTradeOrder.CanExecuteChanged += OnPlaceTradeTradeOrderCanExecuteChanged;
            // The command's canPlace reads PlaceTradeTradeOrder.CanExecute, which the timer
            // started below keeps current.
            PlaceTradeCommand = new PlaceTradeV2Command(PlaceTradeAsync, () => PlaceTradeTradeOrder.CanExecute);
            UpdateTradeTicketV2SourceIfNeeded();
            // The first check runs at once, not after half a second.
            StartTryingToEnablePlaceTradeButton();
            await base.Initialize();
        }

        /// <summary>
        /// The selected order type's order, on the ticket's side, through the core strategy context.
        /// </summary>
        private Task PlaceTradeAsync() => _tradeOrderModel.OnPlaceTrade();

        /// <summary>
        /// The tapped chart line's price becomes the selected order's price.
        /// </summary>
        private void SetPriceFromTapOnChart(int index)
        {
            var levels = TradeTicketCoreStrategyContext.TransactionCurrentPrice;
            // Indexes 0, 1 and 2 pick the bid, mid and offer, the same order as TradeDirection.
            // Out-of-range taps are clamped, so -1 gives the bid and 5 the offer. With a bid of
            // 1.1000 and an offer of 1.1004, index 1 sets 1.1002.
            TradeTicketOrderTypesPO.SelectedItem.Price = new[] { levels.Bid, levels.Mid, levels.Offer }[Math.Clamp(index, 0, 2)];
        }

        /// <summary>
        /// Checks every half second whether the selected order type's order (its size as entered) can be placed on the market.
        /// </summary>
        private void StartTryingToEnablePlaceTradeButton()
        {
            // Disposing the previous timer first keeps a second call from leaving two timers
            // writing the same state.
            _placeTradeOrderCanExecuteTimer?.Dispose();
            _placeTradeOrderCanExecuteTimer = new Timer(_ =>
            {
                // Runs on a thread-pool thread. A missing market, a market without a price or no
                // selected order type gives false. CanExecuteChanged fires only when the result
                // flips, not on every tick.
                PlaceTradeTradeOrder.CanExecute = Market?.HasPrice == true && TradeTicketOrderTypesPO?.SelectedCollectionItem?.CanPlaceOrder(Market) == true;
            }, null, TimeSpan.Zero, TimeSpan.FromMilliseconds(500));
        }

        /// <summary>
        /// Takes the context's current prices and time (the version of the change is the log's).
        /// </summary>
        private void UpdatePriceIfFromVersion(int version)
        {
            PriceUpdateTimeStamp = TradeTicketCoreStrategyContext.PriceUpdateTimeStamp;
            // A new price object replaces the old one rather than changing it, so any code holding
            // the previous object keeps its values.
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
            // The option is null before Initialize or when no factory was given, and is then left
            // alone.
            if (_orderDurationsOptionLogicService != null)
            {
                _orderDurationsOptionLogicService.ExpiryType = TradeTicketOrderTypesPO.TransactionOrders.OrderExpiration;
            }
        }

        /// <summary>
        /// A limit order with a bet of 10 gives "Start:Limit:10" at the start. With no selected
        /// order type or no bet those parts are empty, as in "End::".
        /// </summary>
        private string CompileUIEvents(bool isStart) =>
            $"{(isStart ? "Start" : "End")}:{TradeTicketOrderTypesPO.SelectedItem?.TransactionTypeV2}:{TradeTicketOrderTypesPO.TransactionOrders.Bet}";

        /// <summary>
        /// Takes a lambda such as x =&gt; x.Name. For a value-type member, the conversion to object
        /// wraps the access in a UnaryExpression, which is unwrapped here. Any other body throws
        /// InvalidCastException.
        /// </summary>
        private static string RetriveMemberName<T>(Expression<Func<T, object>> member) =>
            (member.Body as MemberExpression ?? (MemberExpression)((UnaryExpression)member.Body).Operand).Member.Name;

    }
}
