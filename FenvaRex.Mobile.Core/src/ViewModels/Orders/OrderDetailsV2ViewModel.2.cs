/*
 * Drives the details screen for one existing order: it shows the order's values in an editable
 * order-type panel, and it updates or cancels the order. It also feeds that order to the embedded
 * chart. InitializeViewModel loads the order and market from the navigation parameter, reads the
 * current market status and subscribes to cost-simulation results. It starts a pending-order
 * session for accepted or open orders, then builds the order-type panel and publishes it on the
 * main thread. After that, live market prices and edits to the stop/limit panel feed a debounced
 * simulation request, whose results come back through the simulation subscription. Both commands
 * re-check their CanExecute rules whenever market status, error, validity or panel values change.
 * OnAttachEvents and UpdateOrderV2Change read MarketPO and OrderDetailsOrderTypesPO, so they rely
 * on initialisation having set them.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Extensions;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.Snackbar;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Orders.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using SOLRIRO.Markets.Contracts.Services;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;
using FluentValidation;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.Shared.Abstractions.Providers;
using SOLRIRO.Shared.Abstractions.Values;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Extensions;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
using OrderV2Type = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type;

namespace FenvaRex.Mobile.Core.ViewModels.Orders
{
    /// <summary>
    /// Acts as its own chart data source. GetChartOrders, GetMarketPrecision and GetChartPositions
    /// are read by the chart adapter once InitializeViewModel hands this instance to it.
    /// </summary>
    public class OrderDetailsV2ViewModel : ChartContainerViewModelBase<IOrderDetailsParam>, IOrderDetailsV2ViewModel, IChartDataSource
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IOrdersV2SnackbarService _ordersV2SnackbarService;
        private readonly IOrderDetailsOrderTypesPOFactory _orderDetailsOrderTypesPOFactory;
        
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;
        private readonly ICustomSourceChartDataAdapter _chartDataAdapter;
        private readonly ICryptoDisclaimerProvider _cryptoDisclaimerProvider;
        private readonly IMarketPriceObserver _marketPriceObserver;
        private readonly IOrdersSimulatedV2Subscription _simulatedOrderSubscription;
        private readonly IValidator<IOrderPO> _editDeleteButtonStateValidator;
        private readonly IOrderV2SessionService _orderV2SessionService;
        private readonly IMarketPOFactory _marketPOFactory;
        private readonly IMapper _mapper;
        
        /// <summary>
        /// Built with the typing debounce delay. Market-price ticks and panel edits both send
        /// simulation requests through this one debouncer.
        /// </summary>
        private readonly FunctionDebouncer _requestSimulationV2FunctionDebouncer;

        /// <summary>
        /// Raised once, inside the main-thread block of InitializeTradeTicketOrder, after the
        /// order-type panel has been assigned.
        /// </summary>
        public ICiInteraction UpdateUIInteraction { get; } = new CiInteraction();

        /// <summary>
        /// Read once at construction, so a change of the logged-in user type does not affect
        /// disclaimer visibility on this instance.
        /// </summary>
        private readonly bool _isCashEquityUser;

        public OrderDetailsV2ViewModel(
            IMvxNavigationService navigationService,
            IOrdersV2SnackbarService ordersV2SnackbarService,
            IOrderV2SessionService orderV2SessionService,
            IOrderDetailsOrderTypesPOFactory orderDetailsOrderTypesPOFactory,
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            IOrdersSimulatedV2SubscriptionFactory ordersSimulatedV2SubscriptionFactory,
            IEditDeleteButtonStateCashEquityValidatorFactory editDeleteButtonStateCashEquityValidatorFactory,
            IUserRepository userRepository,
            ITimeSpanProvider timeSpanProvider,
            ICustomSourceChartDataAdapter chartDataAdapter,
            ITaskFactory taskFactory,
            IChartContainerPOFactory chartContainerPOFactory,
            ICryptoDisclaimerProvider cryptoDisclaimerProvider,
            IMarketPriceObserver marketPriceObserver,
            IMarketPOFactory marketPOFactory,
            IMapper mapper) : base(chartContainerPOFactory)
        {
            _navigationService = navigationService;
            _ordersV2SnackbarService = ordersV2SnackbarService;
            _orderDetailsOrderTypesPOFactory = orderDetailsOrderTypesPOFactory;
            _orderV2SessionService = orderV2SessionService;
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher;
            _chartDataAdapter = chartDataAdapter;
            _cryptoDisclaimerProvider = cryptoDisclaimerProvider;
            _marketPriceObserver = marketPriceObserver;
            _marketPOFactory = marketPOFactory;
            _mapper = mapper;

            // Each view model owns its own subscription. Its ValueChanged handler is attached in
            // InitializeViewModel and detached in ViewDestroy.
            _simulatedOrderSubscription = ordersSimulatedV2SubscriptionFactory.Create();
            _requestSimulationV2FunctionDebouncer =
                new FunctionDebouncer(timeSpanProvider.GetTimeSpanFor(TimeSpanType.TypingDebounceDelay), taskFactory);
            _editDeleteButtonStateValidator = editDeleteButtonStateCashEquityValidatorFactory.Create();
            _isCashEquityUser = userRepository.IsCashEquityUserLoggedIn();

            // Trades closed from the chart widget are routed to CloseChartTrade.
            ChartContainerPO.SetCloseTradeAction(CloseChartTrade);
        }

        private IOrderDetailsOrderTypesPO _orderDetailsOrderTypesPO;
        public IOrderDetailsOrderTypesPO OrderDetailsOrderTypesPO
        {
            get => _orderDetailsOrderTypesPO;
            private set
            {
                // OrderTypeBasePO and _currentOrderTypePO both read SelectedCollectionItem of this
                // panel, so they are announced with it.
                if (Equals(_orderDetailsOrderTypesPO, value))
                {
                    return;
                }

                _orderDetailsOrderTypesPO = value;
                
                RaisePropertyChanged(() => OrderTypeBasePO);
                RaisePropertyChanged(() => UpdateOrderCommand);
                RaisePropertyChanged(() => _currentOrderTypePO);
                RaisePropertyChanged(() => OrderDetailsOrderTypesPO);
            }
        }

        private IOrder _order;

        public IOrder Order
        {
            get => _order;
            private set
            {
                if (Equals(_order, value))
                {
                    return;
                }

                _order = value;

                // Drops the cached mapping so the next read of OrderPO maps the new order.
                // In-place changes to the same order, as made by UpdateOrderV2Change, keep the old
                // cached mapping.
                _orderPO = null;

                RaisePropertyChanged(() => UpdateOrderCommand);
                RaisePropertyChanged(() => OrderPO);
                RaisePropertyChanged(() => Order);
            }
        }

        /// <summary>
        /// Lazily filled by OrderPO from the current Order and cleared only when Order is replaced.
        /// </summary>
        private IOrderPO _orderPO;

        /// <summary>
        /// The order as a row shows it.
        /// </summary>
        public IOrderPO OrderPO => Order is null ? null : _orderPO ??= _mapper.Map<IOrder, IOrderPO>(Order);

        private IMarketPO _marketPO;

        public IMarketPO MarketPO
        {
            get => _marketPO;
            private set
            {
                if (Equals(_marketPO, value))
                {
                    return;
                }

                _marketPO = value;

                // Market is read through MarketPO, so its bindings are refreshed too.
                RaisePropertyChanged(() => Market);
                RaisePropertyChanged(() => MarketPO);
            }
        }

        private IMarketDirectionSelectionPO _marketDirectionSelectionPO;

        public IMarketDirectionSelectionPO MarketDirectionSelectionPO
        {
            get => _marketDirectionSelectionPO;
            private set
            {
                if (Equals(_marketDirectionSelectionPO, value))
                {
                    return;
                }

                _marketDirectionSelectionPO = value;
                
                RaisePropertyChanged(() => UpdateOrderCommand);
                RaisePropertyChanged(() => MarketDirectionSelectionPO);
            }
        }

        private bool _isKeyBoardVisible;

        public bool IsKeyBoardVisible
        {
            get => _isKeyBoardVisible;
            set
            {
                if (_isKeyBoardVisible == value)
                {
                    return;
                }

                _isKeyBoardVisible = value;
                // IsDisclaimerVisible is computed from this flag.
                RaisePropertyChanged(() => IsDisclaimerVisible);
                RaisePropertyChanged(() => IsKeyBoardVisible);
            }
        }

        /// <summary>
        /// True only for cash equity users, and only while the keyboard is hidden.
        /// </summary>
        public bool IsDisclaimerVisible => !IsKeyBoardVisible && _isCashEquityUser;

        public string ProceedsDisclaimer => _cryptoDisclaimerProvider.ProceedsDisclaimer;

        private MvxAsyncCommand _updateOrderCommand;

        /// <summary>
        /// Created on first read. From then on, IsUpdateOrDeleteInProgress can see whether it is
        /// running.
        /// </summary>
        public IMvxAsyncCommand UpdateOrderCommand =>
            _updateOrderCommand ??= new MvxAsyncCommand(ExecuteUpdateOrderCommand, CanUpdateOrder);

        private MvxAsyncCommand _cancelOrderCommand;

        public IMvxAsyncCommand CancelOrderCommand =>
            _cancelOrderCommand ??= new MvxAsyncCommand(ExecuteCancelOrderCommand, CanDeleteOrder);

        private ITradeErrorPO _currentError;

        public ITradeErrorPO CurrentError
        {
            get => _currentError;
            set
            {
                if (Equals(_currentError, value))
                {
                    return;
                }

                // Both CanExecute rules read the error: update needs it empty, and cancel is
                // blocked only by OrderPlacementFailed.
                _currentError = value;

                RaisePropertyChanged(() => UpdateOrderCommand);
                RaisePropertyChanged(() => CancelOrderCommand);
                RaisePropertyChanged(() => CurrentError);
                UpdateOrderCommand.RaiseCanExecuteChanged();
                CancelOrderCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Validator result combined with market status. It is recomputed in InitializeViewModel,
        /// UpdateOrderV2Change and UpdateEditState, and it gates both commands and
        /// HaveOrderValuesChanged.
        /// </summary>
        private bool _areEditAndDeleteButtonsValid;
        /// <summary>
        /// True only while ExecuteOrderRequest awaits its request. The finally block resets it.
        /// </summary>
        private bool _updateOrDeleteIsExecuting;
        /// <summary>
        /// Set once a request returns a response whose status is not Failure, and never reset.
        /// </summary>
        private bool _updateOrDeleteIsExecuted;
        private MarketStatusSummary _marketStatus;

        private int _selectedTabIndex;

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            private set
            {
                if (_selectedTabIndex == value)
                {
                    return;
                }

                _selectedTabIndex = value;
                RaisePropertyChanged(() => SelectedTabIndex);
            }
        }

        /// <summary>
        /// This screen always reports the Update state.
        /// </summary>
        public State State => State.Update;

        /// <summary>
        /// Null while no panel is assigned or when the selected item is not a cash equity order
        /// type.
        /// </summary>
        public ITradeTicketCashEquityOrderTypePOBase OrderTypeBasePO => OrderDetailsOrderTypesPO?.SelectedCollectionItem as ITradeTicketCashEquityOrderTypePOBase;

        /// <summary>
        /// Throws if read before InitializeViewModel has set MarketPO.
        /// </summary>
        public IMarket Market => MarketPO.Market;

        private IDisposable _marketPriceSubscription;

        /// <summary>
        /// Each change re-runs UpdateEditState, so a market turning Suspended disables both
        /// commands and the panel's editing.
        /// </summary>
        private MarketStatusSummary MarketStatus
        {
            get => _marketStatus;
            set
            {
                if (_marketStatus == value)
                {
                    return;
                }

                _marketStatus = value;

                UpdateEditState();
            }
        }
        /// <summary>
        /// Null when the selected item is a market order type. This disables update and makes
        /// HaveOrderValuesChanged false.
        /// </summary>
        private ITradeTicketCashEquityStopLimitOrderPOBase _currentOrderTypePO =>
            OrderDetailsOrderTypesPO?.SelectedCollectionItem as ITradeTicketCashEquityStopLimitOrderPOBase;

        /// <summary>
        /// Applies only the new status to the order; the other three arguments are passed as null.
        /// It then re-evaluates edit validity. For a market order selection it returns early,
        /// without touching the commands.
        /// </summary>
        public void UpdateOrderV2Change(OrderV2Change orderV2Change)
        {
            Order.UpdateOrder(null, null, null, orderV2Change.StatusId);

            var selectedOrderTypeOption =
                OrderDetailsOrderTypesPO.SelectedCollectionItem as ITradeTicketCashEquityStopLimitOrderPOBase;

            if (selectedOrderTypeOption is null)
            {
                return;
            }
            
            // Re-evaluated from the validator and the current MarketStatus, then pushed into the
            // panel's EditEnabled.
            _areEditAndDeleteButtonsValid = AreEditAndDeleteButtonsValid(Order);
            selectedOrderTypeOption.EditEnabled = _areEditAndDeleteButtonsValid;
            UpdateOrderCommand.RaiseCanExecuteChanged();
            CancelOrderCommand.RaiseCanExecuteChanged();
        }

        public override void OnAttachEvents()
        { 
            base.OnAttachEvents();
            _chartDataAdapter.AttachObservers();
            // Keyed by the market's id. The handle is kept so OnDetachEvents can dispose it.
            _marketPriceSubscription = _marketPriceObserver.GetMarketPriceObservable(MarketPO.Market.Id)
                .Subscribe(OnMarketPriceChange);
        }
        public override void OnDetachEvents()
        {
            base.OnDetachEvents();
            _chartDataAdapter.DetachObservers();
            _marketPriceSubscription?.Dispose();
        }

        /// <summary>
        /// Disposes the panel if it is disposable. It then unhooks the handlers that
        /// InitializeTradeTicketOrder and InitializeViewModel attached, before base teardown runs.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            (OrderDetailsOrderTypesPO as IDisposable)?.Dispose();

            if (_currentOrderTypePO is not null)
            {
                _currentOrderTypePO.PropertyChanged -= TradeTicketStopLimitOrderBasePOOnPropertyChanged;
                _currentOrderTypePO.OrderExpirationTypeOption.PropertyChanged -= TradeTicketStopLimitOrderBasePOOnPropertyChanged;
            }
            
            _simulatedOrderSubscription.ValueChanged -= SimulatedOrderSubscriptionOnValueChanged;
            
            base.ViewDestroy(viewFinishing);
        }
        
        /// <summary>
        /// Only stop and limit orders produce a chart entry; every other type returns the shared
        /// ChartData.EmptyOrders. A limit order with no linked stop order, for example, yields a
        /// null stopOrderId.
        /// </summary>
        public IList<IChartOrder> GetChartOrders()
        {
            var orderV2Type = Order.Type;
            
            if (orderV2Type != OrderV2Type.Stop && orderV2Type != OrderV2Type.Limit)
            {
                return ChartData.EmptyOrders;
            }

            var stopOrderId = Order.StopOrder is not null ? new OrderId(Order.StopOrder.OrderId) : null;
            var limitOrderId = Order.LimitOrder is not null ? new OrderId(Order.LimitOrder.OrderId) : null;

            var order = new ChartOrder(
                Order.OrderId,
                stopOrderId,
                limitOrderId,
                MarketPO.Id,
                MarketPO.Name,
                Order.Quantity.Value,
                Order.Direction,
                Order.TriggerPrice.Value,
                orderV2Type,
                Order.TransactionId,
                Order.OrderStatus);

            return new List<IChartOrder> { order };
        }

        /// <summary>
        /// Chart prices use the market's own price precision.
        /// </summary>
        public int GetMarketPrecision()
        {
            return Market.GetPricePrecision();
        }

        /// <summary>
        /// This screen shows no positions on the chart. Each call returns a new empty list.
        /// </summary>
        public IList<IChartPosition> GetChartPositions(
            Func<PositionId, Money?> pnlProvider)
        {
            return new List<IChartPosition>();
        }

        /// <summary>
        /// The order of steps matters. The order and market come first, because the direction
        /// selector, the market price and the panel all use them. The chart source is set last,
        /// after base initialisation.
        /// </summary>
        protected override async Task InitializeViewModel()
        {
            Order = NavigationParameter.Order;
            MarketPO = await _marketPOFactory.Create(NavigationParameter.Market.Id);
            // Read-only, so the order's direction is shown but cannot be changed here.
            MarketDirectionSelectionPO = new MarketDirectionSelectionPO(MarketPO, default, Order.Direction, isReadOnly: true);
            var marketPrice = await _marketPriceObserver.GetMarketPrice(NavigationParameter.Market.Id);

            // At this point no panel exists yet, so the setter's UpdateEditState only re-queries
            // the commands.
            MarketStatus = marketPrice.MarketStatusSummary;
            
            _simulatedOrderSubscription.ValueChanged += SimulatedOrderSubscriptionOnValueChanged;
            
            // Computed before InitializeTradeTicketOrder, because the stop/limit branch copies it
            // into EditEnabled.
            _areEditAndDeleteButtonsValid = AreEditAndDeleteButtonsValid(Order);

            // A session is started only for orders in Accepted or Open status.
            if (Order.OrderStatus is OrderStatus.Accepted or OrderStatus.Open)
            {
                _orderV2SessionService.StartSession(Order.TransactionId, OrderV2SessionType.PendingOrder);
            }

            await InitializeTradeTicketOrder();

            // On this screen the chart draws take-profit and stop-loss lines for orders but not
            // for positions.
            MarketChartViewModel.ShouldShowTakeProfitAndStopLossForPositions = false;
            MarketChartViewModel.ShouldShowTakeProfitAndStopLossForOrders = true;

            await base.InitializeViewModel();
            
            _chartDataAdapter.SetSource(this);
        }

        /// <summary>
        /// Runs for each price tick. It refreshes the market, its status (which can change edit
        /// state) and the direction selector. A simulation is requested only when the user's values
        /// differ from the order.
        /// </summary>
        private async void OnMarketPriceChange(MarketPrice marketPrice)
        {
            MarketPO.Market.UpdateMarketPrice(marketPrice);
            MarketStatus = marketPrice.MarketStatusSummary;
            MarketDirectionSelectionPO.Update(marketPrice.ToUpdateParam());
            
            if (HaveOrderValuesChanged())
            {
                await TryRequestSimulation();
            }
        }
        
        /// <summary>
        /// The close request is started and not awaited.
        /// </summary>
        private void CloseChartTrade(int transactionId)
        {
            MarketChartViewModel.CloseTransaction(transactionId, CloseChartOrderSource.ChartOrderWidget)
                .FireAndForget();
        }

        /// <summary>
        /// The factory picks the panel item matching the order's type. The tab index is that item's
        /// position in the panel's collection. Properties are filled from the order before the
        /// panel is published, so the UI first binds to populated values.
        /// </summary>
        private async Task InitializeTradeTicketOrder()
        {
            var tradeTicketOrderTypesPO = _orderDetailsOrderTypesPOFactory.Create(MarketPO.Market, Order.Type);
            var selectedTabIndex = tradeTicketOrderTypesPO.CollectionItems.IndexOf(tradeTicketOrderTypesPO.SelectedCollectionItem);

            switch (tradeTicketOrderTypesPO.SelectedCollectionItem)
            {
                // Market orders are shown by share count, with the order's quantity.
                case ITradeTicketCashEquityMarketOrderPO tradeTicketMarketOrderPOBase:
                    tradeTicketMarketOrderPOBase.CurrentSegment = MarketOrderQuantityType.NumberOfShares;
                    tradeTicketMarketOrderPOBase.Quantity = Order.Quantity.Value;
                    break;

                // Price and quantity come from the order's trigger price and quantity. This
                // handler is attached before OrderDetailsOrderTypesPO is assigned, so
                // notifications raised now find _currentOrderTypePO null and request no
                // simulation.
                case ITradeTicketCashEquityStopLimitOrderPOBase stopLimitOrderPO:
                    stopLimitOrderPO.Price = Order.TriggerPrice.Value;
                    stopLimitOrderPO.Quantity = Order.Quantity.Value;
                    stopLimitOrderPO.EditEnabled = _areEditAndDeleteButtonsValid;
                    stopLimitOrderPO.Price = Order.TriggerPrice.Value;
                    stopLimitOrderPO.Quantity = Order.Quantity.Value;
                    
                    stopLimitOrderPO.PropertyChanged += TradeTicketStopLimitOrderBasePOOnPropertyChanged;

                    stopLimitOrderPO.UpdateOrderExpirationTypeOption(Order.Applicability, Order.ExpiryDateTimeUtc);

                    // Attached to the option object that exists after
                    // UpdateOrderExpirationTypeOption has applied the order's applicability and
                    // expiry.
                    stopLimitOrderPO.OrderExpirationTypeOption.PropertyChanged += TradeTicketStopLimitOrderBasePOOnPropertyChanged;
                    
                    break;
            }

            // Publishing the panel fires its property-change notifications, and bound state is set
            // on the main thread.
            await _mainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(() =>
            {
                Title = MarketPO.Name;
                SelectedTabIndex = selectedTabIndex;
                OrderDetailsOrderTypesPO = tradeTicketOrderTypesPO;

                // Requires the selected item to be a cash equity order type. A Buy order labels
                // the total as cost; any other direction labels it as proceeds.
                OrderTypeBasePO.OrderSummaryPO.TotalTitleText =
                    Order.Direction == Direction.Buy ? LocalizationProvider["TotalCost"] : LocalizationProvider["Proceeds"];

                UpdateUIInteraction.Raise();
            });
        }

        private async Task ExecuteUpdateOrderCommand()
        {
            // The update request is made from the screen's order type before the navigation stack is
            // popped to root (leaving the screen disposes its order types) and awaited after, so its
            // result surfaces only through the snackbar service.
            var updateOrder = _currentOrderTypePO.UpdateOrder(Order);
            await _navigationService.ChangePresentation(new MvxPopToRootPresentationHint());

            await ExecuteOrderRequest(updateOrder);
        }

        /// <summary>
        /// Unlike update, cancel stays on the screen until the outcome is known. A null response
        /// leaves everything as it is. A refused request shows an error and stays. Only an accepted
        /// request pops to root.
        /// </summary>
        private async Task ExecuteCancelOrderCommand()
        {
            var orderRequestExecutionResult = await ExecuteOrderRequest(_currentOrderTypePO.CancelOrder(Order));

            if (orderRequestExecutionResult.IsInvalid)
            {
                // A snackbar was already shown by ExecuteOrderRequest. This error also keeps both
                // commands disabled, through ErrorIsEmpty and the OrderPlacementFailed check.
                CurrentError = new TradeErrorPO(null, LocalizationProvider["ErrorDuringProcessingRequest"], TradeErrorType.OrderPlacementFailed);
                
                UpdateOrderCommand.RaiseCanExecuteChanged();
                return;
            }

            if (orderRequestExecutionResult.IsValid)
            {
                await NavigationService.ChangePresentation(new MvxPopToRootPresentationHint());
            }
        }

        /// <summary>
        /// The request task is already started by the caller and is only awaited here. The result
        /// is (false,false) for a null response, (true,true) for a Failure status and (true,false)
        /// otherwise. An exception from the request propagates after the finally block.
        /// </summary>
        private async Task<(bool IsValid, bool IsInvalid)> ExecuteOrderRequest(Task<IPlaceOrderV2Response> requestAction)
        {
            try
            {
                _updateOrDeleteIsExecuting = true;
                // Re-queried so the buttons disable while the request is in flight.
                UpdateOrderCommand.RaiseCanExecuteChanged();
                CancelOrderCommand.RaiseCanExecuteChanged();

                var placeOrderResponse = await requestAction;
                
                if (placeOrderResponse is null)
                {
                    return (false, false);
                }
                
                if (placeOrderResponse.PlaceOrderResponse.PlaceOrderStatus == PlaceOrderStatus.Failure)
                {
                    _ordersV2SnackbarService.ShowSnackbar("ErrorDuringProcessingRequest", LocalizationProvider["ErrorDuringProcessingRequest"], SnackbarStyle.Error);

                    return (true, true);
                }

                _updateOrDeleteIsExecuted = true;
                return (true, false);
            }
            finally
            {
                _updateOrDeleteIsExecuting = false;
            }
        }

        /// <summary>
        /// Cancel does not need changed values, and simulation errors do not block it; only an
        /// OrderPlacementFailed error does.
        /// </summary>
        private bool CanDeleteOrder()
        {
            return _areEditAndDeleteButtonsValid &&
                   !IsUpdateOrDeleteInProgress() &&
                   CurrentError?.ErrorType != TradeErrorType.OrderPlacementFailed &&
                   MarketStatus != MarketStatusSummary.Suspended;
        }

        /// <summary>
        /// The null checks come first, so later checks never see a missing panel. For example, an
        /// open market, no error, and quantity edited from 10 to 12 on a valid order makes this
        /// true.
        /// </summary>
        private bool CanUpdateOrder()
        {
            return OrderTypeBasePO is not null
                   && _currentOrderTypePO is not null
                   && OrderTypeBasePO.CanPlaceOrder(Market)
                   && _areEditAndDeleteButtonsValid
                   && !IsUpdateOrDeleteInProgress()
                   && HaveOrderValuesChanged()
                   && ErrorIsEmpty()
                   && MarketStatus != MarketStatusSummary.Suspended;
        }

        private bool IsUpdateOrDeleteInProgress()
        {
            // Any of the four flags blocks both actions. _updateOrDeleteIsExecuted is only set
            // after a request that was not refused and never cleared, so after one accepted update
            // or cancel both commands stay disabled for the life of this view model. A command
            // that is not created yet (each is made on its first read) is not running.
            return _cancelOrderCommand?.IsRunning == true
                   || _updateOrderCommand?.IsRunning == true
                   || _updateOrDeleteIsExecuting
                   || _updateOrDeleteIsExecuted;
        }

        private bool ErrorIsEmpty()
        {
            return CurrentError is null || CurrentError.ErrorType == TradeErrorType.None;
        }

        /// <summary>
        /// An expiry change only re-queries update. A change to quantity, price or validation
        /// errors first passes through the debounced simulation request, then re-queries.
        /// </summary>
        private async void TradeTicketStopLimitOrderBasePOOnPropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IOrderExpirationTypeOption.ExpiryType):
                    UpdateOrderCommand.RaiseCanExecuteChanged();
                    return;

                case nameof(ITradeTicketOrderTypePOBase.Quantity):
                case nameof(ITradeTicketCashEquityStopLimitOrderPOBase.Price):
                case nameof(ITradeTicketOrderTypePOBase.ValidationErrors):
                    await TryRequestSimulation();
                    UpdateOrderCommand.RaiseCanExecuteChanged();
                    return;
            }
        }

        /// <summary>
        /// An OrderReasonId of 1 is handled as a successful calculation and fills the summary; any
        /// other id sets a cost error and resets the summary. The error path returns early, and
        /// there the CurrentError setter has already re-queried both commands.
        /// </summary>
        private void SimulatedOrderSubscriptionOnValueChanged(object sender, OrderSimulatedV2Change e)
        {
            if (e.OrderReasonId != 1)
            {
                CurrentError = new TradeErrorPO(
                    "Error",
                    LocalizationProvider["ErrorCalculatingCosts"],
                    TradeErrorType.CalculateCommissionCostsFailed);
                    
                _currentOrderTypePO?.OrderSummaryPO.Reset();
                return;
            }
            else
            {
                CurrentError = null;
                    
                var simulatableOrder = _currentOrderTypePO as ISimulatableOrder;
                    
                simulatableOrder?.CalculateOrderSummary(MarketPO.Market, e);
            }

            UpdateOrderCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Captures the current panel when called, not when the debounced action runs. A
        /// non-simulatable panel, including the null one before publishing, completes at once. A
        /// null response clears the error. A Failure status sets the cost error. Any other response
        /// leaves error handling to SimulatedOrderSubscriptionOnValueChanged.
        /// </summary>
        private Task TryRequestSimulation(bool forceRequest = false)
        {
            var currentOrder = _currentOrderTypePO;
            if (currentOrder is not ISimulatableOrder)
            {
                return Task.CompletedTask;
            }

            return _requestSimulationV2FunctionDebouncer.Debounce(async () =>
            {
                var response = await currentOrder.RequestV2Simulation(MarketPO.Market, MarketDirectionSelectionPO.Direction, forceRequest);

                if (response is null)
                {
                    CurrentError = null;
                    return;
                }

                if (response.PlaceOrderStatus == PlaceOrderStatus.Failure)
                {
                    CurrentError = new TradeErrorPO(
                        null,
                        LocalizationProvider["ErrorCalculatingCosts"],
                        TradeErrorType.CalculateCommissionCostsFailed);
                }
            });
        }

        /// <summary>
        /// Validates the cached OrderPO mapping, not the argument, and fails whenever the market is
        /// Suspended.
        /// </summary>
        private bool AreEditAndDeleteButtonsValid(IOrder order)
        {
            return _editDeleteButtonStateValidator.Validate(OrderPO).IsValid && MarketStatus != MarketStatusSummary.Suspended;
        }

        /// <summary>
        /// A field left without a value in the panel is not compared. For example, with an order at
        /// trigger 100 and quantity 10, a panel holding price 100 and no quantity falls through to
        /// the expiry check, while price 101 returns true at once.
        /// </summary>
        private bool HaveOrderValuesChanged()
        {
            // When editing is not allowed, no difference counts as a change. This also blocks
            // simulation requests from price ticks.
            if (_currentOrderTypePO is null || Order is null || !_areEditAndDeleteButtonsValid)
            {
                return false;
            }

            if ((_currentOrderTypePO.Price.HasValue && _currentOrderTypePO.Price != Order.TriggerPrice?.Value)
                || (_currentOrderTypePO.Quantity.HasValue && _currentOrderTypePO.Quantity != Order.Quantity?.Value))
            {
                return true;
            }
                   
            return IsOrderExpirationChanged();
        }

        /// <summary>
        /// A null expiry date in the option is ignored. The applicability is compared only when the
        /// option is not GoodTillCancelled, so selecting GoodTillCancelled never counts as a
        /// change by itself.
        /// </summary>
        private bool IsOrderExpirationChanged()
        {
            var optionExpirationProps = _currentOrderTypePO.OrderExpirationTypeOption;

            if (optionExpirationProps.ExpiryDateTimeUtc is not null)
            {
                if (optionExpirationProps.ExpiryDateTimeUtc != Order.ExpiryDateTimeUtc)
                {
                    return true;
                }
            }

            // For example, an order placed GoodTillCancelled with the option still
            // GoodTillCancelled reports no change; any other option type reports a change whenever
            // it differs from the order's applicability.
            if (optionExpirationProps.ExpiryType != OrderApplicability.GoodTillCancelled)
            {
                return (optionExpirationProps.ExpiryType != Order.Applicability);
            }

            return false;
        }
        
        /// <summary>
        /// Both commands are re-queried after _areEditAndDeleteButtonsValid is recomputed, so their
        /// CanExecute results reflect the new MarketStatus and the current validator result.
        /// </summary>
        private void UpdateEditState()
        {
            // Before the panel is published there is nothing to enable, so validity is left as it
            // is and only the commands are re-queried.
            if (_currentOrderTypePO == null)
            {
                UpdateOrderCommand.RaiseCanExecuteChanged();
                CancelOrderCommand.RaiseCanExecuteChanged();
                return;
            }
        
            _areEditAndDeleteButtonsValid = AreEditAndDeleteButtonsValid(Order);
        
            _currentOrderTypePO.EditEnabled = _areEditAndDeleteButtonsValid;
            UpdateOrderCommand.RaiseCanExecuteChanged();
            CancelOrderCommand.RaiseCanExecuteChanged();
        }
    }
}
