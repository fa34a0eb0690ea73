/*
 * Backs the order details screen, where the user edits a pending order's price, quantity, expiry
 * and its attached take-profit, stop-loss, tolerance and hedging options, then submits or cancels
 * the order. Prepare copies the navigated order into the editable properties. InitializeViewModel
 * loads the market, builds the option objects into TransactionOptions and attaches the chart data
 * adapter. Each setter and option event re-runs validation through
 * GetCurrentTransactionPossibilityState, which sets TransactionPossibilityState. IsDirty compares
 * the edited values with the navigated order, and both feed IsUpdateOrderButtonEnabled. Live
 * market prices and chart close requests re-enter through OnAttachEvents and CloseExistingOrder,
 * and each refreshes the chart afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Orders.Interfaces;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Commands.Transaction;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Factories.NavigationBarMenus.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces;
using FluentValidation;
using FluentValidation.Results;
using MapsterMapper;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.Markets.Contracts.Services;
using SOLRIRO.Shared.Abstractions.Values;
using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

namespace FenvaRex.Mobile.Core.ViewModels.Orders
{
    public class OrderDetailsViewModel : ChartContainerViewModelBase<IOrderDetailsParam>, IOrderDetailsViewModel, IChartDataSource
    {
        #region Const

        /// <summary>
        /// Returned by QuantityMessage when no minimum hint should be shown.
        /// </summary>
        private const string QuantityMessageEmptyValue = "  ";
        /// <summary>
        /// DoCloseExistingOrder compares a chart transaction id against this value first; a match
        /// only deselects the take-profit option, with no dialog.
        /// </summary>
        private const int TakeProfitTransactionId = 2;
        /// <summary>
        /// DoCloseExistingOrder compares a chart transaction id against this value second; a match
        /// only deselects the stop-loss option, with no dialog.
        /// </summary>
        private const int StopLossTransactionId = 4;

        #endregion

        #region Privates

        private readonly IOrderExpirationTypeOptionFactory _orderExpirationTypeOptionFactory;
        private readonly IValidator _orderValidator;
        private readonly INIGOService _nigoService;
        private readonly ICustomSourceChartDataAdapter _chartDataAdapter;
        private readonly ITakeProfitTransactionOptionFactory _takeProfitTransactionOptionFactory;
        private readonly IPerformanceKPIService _performanceKpiService;
        private readonly IStopLossTransactionOptionFactory _stopLossTransactionOptionFactory;
        private readonly IHedgingTransactionOptionFactory _hedgingTransactionOptionFactory;
        private readonly IToleranceTransactionOptionFactory _toleranceTransactionOptionFactory;
        private readonly ICancelOrderCommandBuilder _cancelOrderCommandBuilder;
        private readonly IUpdateOrderCommandBuilder _updateOrderCommandBuilder;
        private readonly IInterestingItemsPlugin _interestingItemsPlugin;
        private readonly IDialogService _dialogService;
        private readonly IMapper _mapper;
        private readonly IMarketPriceObserver _marketPriceObserver;
        private readonly IMarketPOFactory _marketPOFactory;
        private readonly IUserRoles _userRoles;
        private decimal? _orderPrice;
        private decimal? _quantity;
        private Direction _direction;
        private bool _isAdvancedTicket;
        /// <summary>
        /// Snapshot of TransactionOptions taken after the full build;
        /// SetVisibilityOfTransactionOptions restores it, or keeps only its first item.
        /// </summary>
        private List<IBindableBase> _transactionOptionsCache;
        private IOrderPO _orderPO;
        private IMvxAsyncCommand _updateCommand;
        private IMvxAsyncCommand _updateOrderCommand;
        private IMvxAsyncCommand<IOrder> _cancelOrderCommand;
        private bool _amountFocused;
        /// <summary>
        /// Last CurrentDirection raised by NotifyVolatileProperties, so a repeat notification is
        /// skipped when the direction has not moved.
        /// </summary>
        private Direction? _lastInformedDirection;
        /// <summary>
        /// False until ResetTransactionOptions runs, so turning IsAdvancedTicket on only rebuilds
        /// options after they were torn down; the first build happens in InitializeViewModel.
        /// </summary>
        private bool _canInitializeTransactionOptions;
        private IDisposable _marketPriceSubscription;
        /// <summary>
        /// Stop-loss type of the order's existing stop order, captured when the option is created;
        /// OptionsOnOptionChanged compares against it.
        /// </summary>
        private StopLossType _existingStopLossType;
        /// <summary>
        /// Stop-loss type seen most recently while editing an existing stop; a change from it
        /// clears the option's price values.
        /// </summary>
        private StopLossType _shouldClearStopLossType;
        /// <summary>
        /// Set only when the order already has a stop order, which enables the price clearing in
        /// OptionsOnOptionChanged.
        /// </summary>
        private bool _isEditingStopLoss;
        private string _orderPriceError;
        private string _quantityError;
        private TransactionPossibilityState _transactionPossibilityState;
        private IOrderExpirationTypeOption _expirationTypeOption;
        private IOrder _order;
        private ITransactionResultBase _transactionResult;
        private bool _isValid;
        private MarketDirectionSelectionPO _marketDirectionSelection;
        private string _minimumMessage;
        private IMarketPO _marketPO;
        private IToleranceSelectableTransactionOption _toleranceOption;
        private IHedgingSelectableTransactionOption _hedgingOption;
        private IStopLossSelectableTransactionOption _stopLossOption;
        private IStopLossSelectableTransactionOption _removeStopLossOption;
        private ITakeProfitSelectableTransactionOption _takeProfitOption;

        #endregion

        #region Properties

        /// <summary>
        /// Holds the view model itself first, then the option objects and a trailing EmptyItemPO,
        /// in the order InitializeTransactionOptions adds them.
        /// </summary>
        public ICiObservableCollection<IBindableBase> TransactionOptions { get; } =
            new CiObservableCollection<IBindableBase>();

        #endregion

        /// <summary>
        /// The user's roles are read once here, so AmountEnabled and AmountLabelText do not see
        /// later role changes. The validator is created with this view model as its target, so
        /// validation reads the live OrderPrice and Quantity. The More command is attached to the
        /// factory before Create, so the built bar's More item carries it. The chart's close-trade
        /// action is routed to CloseExistingOrder.
        /// </summary>
        public OrderDetailsViewModel(ICancelOrderCommandBuilder cancelOrderCommandBuilder,
            IUpdateOrderCommandBuilder updateOrderCommandBuilder,
            IOrderExpirationTypeOptionFactory orderExpirationTypeOptionFactory,
            IPerformanceKPIService performanceKpiService,
            INIGOService nigoService,
            INavigationActionItemsPortfolioOrderDetailsFactory navigationActionItemsPortfolioOrderDetailsFactory,
            ISimpleMoreMenuCommandBuilder simpleMoreMenuCommandBuilder,
            ICustomSourceChartDataAdapter chartDataAdapter,
            IValidatorFactory<IOrderProperties> orderValidatorFactory,
            ITakeProfitTransactionOptionFactory takeProfitTransactionOptionFactory,
            IStopLossTransactionOptionFactory stopLossTransactionOptionFactory,
            IHedgingTransactionOptionFactory hedgingTransactionOptionFactory,
            IToleranceTransactionOptionFactory toleranceTransactionOptionFactory,
            IChartContainerPOFactory chartContainerPOFactory,
            IInterestingItemsPlugin interestingItemsPlugin,
            IDialogService dialogService,
            IMapper mapper,
            IMarketPriceObserver marketPriceObserver,
            IMarketPOFactory marketPOFactory,
            FenvaRex.Domain.Repositories.Interfaces.IUserRepository userRepository)
            : base(chartContainerPOFactory)
        {
            _orderExpirationTypeOptionFactory = orderExpirationTypeOptionFactory;
            _performanceKpiService = performanceKpiService;
            _nigoService = nigoService;
            _chartDataAdapter = chartDataAdapter;
            _takeProfitTransactionOptionFactory = takeProfitTransactionOptionFactory;
            _stopLossTransactionOptionFactory = stopLossTransactionOptionFactory;
            _hedgingTransactionOptionFactory = hedgingTransactionOptionFactory;
            _toleranceTransactionOptionFactory = toleranceTransactionOptionFactory;
            _updateOrderCommandBuilder = updateOrderCommandBuilder;
            _cancelOrderCommandBuilder = cancelOrderCommandBuilder;
            _interestingItemsPlugin = interestingItemsPlugin;
            _dialogService = dialogService;
            _mapper = mapper;
            _marketPriceObserver = marketPriceObserver;
            _marketPOFactory = marketPOFactory;
            _userRoles = userRepository.GetUser().Roles;

            _orderValidator = orderValidatorFactory.Create(this);

            var moreMenuCommand = simpleMoreMenuCommandBuilder
                .AttachDataContext(this)
                .AttachActionSource(ActionSource.UserInteraction)
                .BuildCommand();

            navigationActionItemsPortfolioOrderDetailsFactory.AttachCommandFor(NavigationActionItemType.More,
                moreMenuCommand);
            NavigationBarActions = navigationActionItemsPortfolioOrderDetailsFactory.Create();
            MoreButton = NavigationBarActions.GetItem(NavigationActionItemType.More);
            
            ChartContainerPO.SetCloseTradeAction(CloseExistingOrder);
        }
        public NavigationActionItem MoreButton { get; }

        /// <summary>
        /// Throws if read before InitializeViewModel creates MarketDirectionSelection;
        /// NotifyVolatileProperties guards this with a null check.
        /// </summary>
        public Direction CurrentDirection => MarketDirectionSelection.Direction;

        public IMvxAsyncCommand UpdateOrderCommand
        {
            get
            {
                // Built lazily on first read and reused afterwards, so every caller runs the same
                // command instance.
                return _updateOrderCommand ??= _updateOrderCommandBuilder
                    .AttachDataContext(this)
                    .AttachActionSource(ActionSource.UserInteraction)
                    .BuildCommand();
            }
        }

        /// <summary>
        /// The heads pass the screen's order (the Android head binds ViewModel.Order); the cancel takes it as its presentation object.
        /// </summary>
        public IMvxAsyncCommand<IOrder> CancelOrderCommand
        {
            get
            {
                if (_cancelOrderCommand == null)
                {
                    var cancelOrderCommand = _cancelOrderCommandBuilder
                        .AttachDataContext(this)
                        .AttachActionSource(ActionSource.UserInteraction)
                        .BuildCommand();
                    // The built command wants the presentation object, so each execution maps the
                    // passed IOrder to an IOrderPO through Mapster.
                    _cancelOrderCommand = new MvxAsyncCommand<IOrder>(order => cancelOrderCommand.ExecuteAsync(_mapper.Map<IOrder, IOrderPO>(order)));
                }
                return _cancelOrderCommand;
            }
        }

        public string OrderPriceError
        {
            get => _orderPriceError;
            private set
            {
                // Ordinal comparison keeps a repeated identical message from raising a change.
                if (string.Equals(_orderPriceError, value, StringComparison.Ordinal))
                    return;
                _orderPriceError = value;
                RaisePropertyChanged(() => OrderPriceError);
            }
        }

        public string QuantityError
        {
            get => _quantityError;
            private set
            {
                if (string.Equals(_quantityError, value, StringComparison.Ordinal))
                    return;
                _quantityError = value;
                RaisePropertyChanged(() => QuantityError);
            }
        }

        public bool IsUpdateDMAVisible => IsEditingDMA;

        public bool IsEditingDMA => Market.IsDMA;

        public bool UpdateOrderVisible => GetUpdateOrderVisible();

        public TransactionPossibilityState TransactionPossibilityState
        {
            get => _transactionPossibilityState;
            set
            {
                if (_transactionPossibilityState == value) return;
                _transactionPossibilityState = value;
                // IsUpdateOrderButtonEnabled depends on this state, so it is raised alongside it.
                RaisePropertyChanged(() => IsUpdateOrderButtonEnabled);
                RaisePropertyChanged(() => TransactionPossibilityState);
            }
        }

        /// <summary>
        /// All four conditions must hold: validation passed, something differs from the navigated
        /// order, the market is not DMA, and the update command can run. A DMA market therefore
        /// always disables the button.
        /// </summary>
        public bool IsUpdateOrderButtonEnabled =>
            TransactionPossibilityState == TransactionPossibilityState.Possible &&
            IsDirty &&
            !IsEditingDMA &&
            UpdateOrderCommand.CanExecute();

        public NavigationBarActions NavigationBarActions { get; }

        /// <summary>
        /// The setter has no equality guard, so every assignment pushes the price to the stop and
        /// limit options, re-validates through NotifyVolatileProperties and refreshes IsDirty.
        /// </summary>
        [DecimalForceSetValue]
        public decimal? OrderPrice
        {
            get => _orderPrice;
            set
            {
                _orderPrice = value;
                SetOrderPriceForOptions(value);
                NotifyVolatileProperties();
                RaisePropertyChanged(() => IsDirty);
            }
        }

        public IOrderExpirationTypeOption ExpirationTypeOption
        {
            get => _expirationTypeOption;
            set
            {
                // A changed expiry counts towards IsDirty through the option's own flag, so both
                // dependents are raised.
                if (Equals(_expirationTypeOption, value)) return;
                _expirationTypeOption = value;
                RaisePropertyChanged(() => IsDirty);
                RaisePropertyChanged(() => IsUpdateOrderButtonEnabled);
                RaisePropertyChanged(() => ExpirationTypeOption);
            }
        }

        /// <summary>
        /// Navigation back to the root happens only after the update command's task completes.
        /// </summary>
        public IMvxAsyncCommand UpdateCommand =>
            _updateCommand ??= new MvxAsyncCommand(async () =>
            {
                await UpdateOrderCommand.ExecuteAsync();
                CloseToRootCommand.Execute();
            });

        public IOrder Order
        {
            get => _order;
            private set
            {
                if (Equals(_order, value)) return;
                _order = value;
                // OrderId is derived from Order, so it is raised before Order itself.
                RaisePropertyChanged(() => OrderId);
                RaisePropertyChanged(() => Order);
            }
        }

        /// <summary>
        /// Always Closing, so the State == State.Open checks in AmountEnabled and PriceEnabled
        /// never pass here.
        /// </summary>
        public State State => State.Closing;

        /// <summary>
        /// Narrows the order's id to int with an unchecked cast.
        /// </summary>
        public int OrderId => (int)Order.OrderId;

        public ITransactionResultBase TransactionResult
        {
            get => _transactionResult;
            set
            {
                if (Equals(_transactionResult, value))
                    return;

                _transactionResult = value;
                RaisePropertyChanged(() => TransactionResult);
            }
        }

        public bool IsValid
        {
            get => _isValid;
            set
            {
                if (_isValid == value) return;
                _isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        public PortfolioScreen ResultsScreen => PortfolioScreen.Orders;

        public MarketDirectionSelectionPO MarketDirectionSelection
        {
            get => _marketDirectionSelection;
            private set
            {
                if (Equals(_marketDirectionSelection, value))
                    return;
                _marketDirectionSelection = value;
                RaisePropertyChanged(() => CurrentDirection);
                RaisePropertyChanged(() => MarketDirectionSelection);
            }
        }

        public IMvxAsyncCommand QuantityErrorTappedCommand { get; }

        /// <summary>
        /// Falls back to 1 decimal place when Market is null.
        /// </summary>
        public int QuantityDecimalPlaces => Market?.QuantityDecimalPlaces ?? 1;

        public int MarketPrecision => Market?.PriceDecimalPlaces ?? default;

        public bool IsAdvancedTicket
        {
            get => _isAdvancedTicket;
            set
            {
                if (_isAdvancedTicket == value)
                    return;

                // Turning the ticket off empties the options and clears their values, puts the
                // hedging selection back to its starting value and shrinks the list to its first
                // cached item. Turning it on rebuilds options only after such a reset.
                _isAdvancedTicket = value;

                if (!_isAdvancedTicket)
                {
                    ResetTransactionOptions();
                    RestoreInitialHedgingOption();
                    SetVisibilityOfTransactionOptions(value);
                }

                if (_isAdvancedTicket && _canInitializeTransactionOptions)
                {
                    InitializeTransactionOptions();
                }

                RaisePropertyChanged(() => IsAdvancedTicket);
            }
        }

        /// <summary>
        /// Because State is always Closing, this reduces to: not a MetaTrader user and a non-DMA
        /// market. For a DMA market it is false for every user.
        /// </summary>
        public bool AmountEnabled => !_userRoles.IsMetaTraderUser && (State == State.Open || !Market.IsDMA);

        /// <summary>
        /// Because State is always Closing, this is true exactly when the market is not DMA.
        /// </summary>
        public bool PriceEnabled => State == State.Open || !Market.IsDMA;

        /// <summary>
        /// Counts only ITransactionOption items, so the view model itself and the trailing
        /// EmptyItemPO do not count.
        /// </summary>
        public bool HasTransactionOptions => TransactionOptions?.Any(z => z is ITransactionOption) ?? false;

        public string AmountLabelText
        {
            get
            {
                if (_userRoles.IsDigitalGoldUser)
                {
                    return LocalizationProvider["TradeTicketDigitalGold_Quantity"];
                }

                return LocalizationProvider["Amount"];
            }
        }

        public Direction Direction
        {
            get => _direction;
            set
            {
                if (_direction == value) return;
                _direction = value;
                RaisePropertyChanged(() => Direction);

                // The stop and limit options evaluate their prices against the direction, so they
                // are told after the change is raised.
                SetDirectionForOptions(value);
            }
        }

        [DecimalForceSetValue]
        public decimal? Quantity
        {
            get => _quantity;
            set
            {
                _quantity = value;
                // Re-validation runs before the notifications, so IsUpdateOrderButtonEnabled is
                // raised against the new state.
                TransactionPossibilityState = GetCurrentTransactionPossibilityState();
                RaisePropertyChanged(nameof(QuantityMessage));
                RaisePropertyChanged(nameof(IsDirty));
                RaisePropertyChanged(nameof(IsUpdateOrderButtonEnabled));

                SetQuantityForOptions(_quantity);
            }
        }

        public bool IsHedgeSelected => HedgingOption?.Selected ?? false;

        public string QuantityMessage
        {
            get
            {
                // While the amount field has focus the minimum hint is always shown. Otherwise it
                // is shown only when the quantity is null or zero: a quantity of 5 gives the blank
                // constant, a quantity of 0 gives MinimumMessage.
                if (AmountFocused)
                {
                    return MinimumMessage;
                }

                if (Quantity.HasValue is false || Quantity.Value == decimal.Zero)
                {
                    return MinimumMessage;
                }

                return QuantityMessageEmptyValue;
            }
        }

        public string MinimumMessage
        {
            get => _minimumMessage;
            set
            {
                if (string.Equals(_minimumMessage, value, StringComparison.Ordinal))
                    return;
                _minimumMessage = value;
                // QuantityMessage may return this value, so it is refreshed too.
                RaisePropertyChanged(() => QuantityMessage);
                RaisePropertyChanged(() => MinimumMessage);
            }
        }

        public bool AmountFocused
        {
            get => _amountFocused;
            set
            {
                if(_amountFocused == value)
                    return;
                
                _amountFocused = value;
                RaisePropertyChanged(() => AmountFocused);
                // QuantityMessage branches on focus, so it is refreshed whenever focus changes.
                RaisePropertyChanged(nameof(QuantityMessage));
            }
        } 

        public IMarketPO MarketPO
        {
            get => _marketPO;
            private set
            {
                if (Equals(_marketPO, value))
                    return;

                // Every Market-derived property is raised so the view rebinds to the new market's
                // DMA flag and decimal places.
                _marketPO = value;
                RaisePropertyChanged(() => Market);
                RaisePropertyChanged(() => IsEditingDMA);
                RaisePropertyChanged(() => IsUpdateDMAVisible);
                RaisePropertyChanged(() => UpdateOrderVisible);
                RaisePropertyChanged(() => IsUpdateOrderButtonEnabled);
                RaisePropertyChanged(() => QuantityDecimalPlaces);
                RaisePropertyChanged(() => MarketPrecision);
                RaisePropertyChanged(() => AmountEnabled);
                RaisePropertyChanged(() => PriceEnabled);
                RaisePropertyChanged(() => MarketPO);
            }
        }

        /// <summary>
        /// Throws while MarketPO is still null, that is, before InitializeViewModel has loaded it.
        /// </summary>
        public IMarket Market => MarketPO.Market;

        public IToleranceSelectableTransactionOption ToleranceOption
        {
            get => _toleranceOption;
            private set
            {
                if (Equals(_toleranceOption, value))
                    return;
                _toleranceOption = value;
                RaisePropertyChanged(() => IsDirty);
                RaisePropertyChanged(() => IsUpdateOrderButtonEnabled);
                RaisePropertyChanged(() => ToleranceOption);
            }
        }

        public IHedgingSelectableTransactionOption HedgingOption
        {
            get => _hedgingOption;
            private set
            {
                if (Equals(_hedgingOption, value))
                    return;
                _hedgingOption = value;
                // IsHedgeSelected reads through this option, so a replaced option is re-announced.
                RaisePropertyChanged(() => IsHedgeSelected);
                RaisePropertyChanged(() => IsDirty);
                RaisePropertyChanged(() => IsUpdateOrderButtonEnabled);
                RaisePropertyChanged(() => HedgingOption);
            }
        }

        public IStopLossSelectableTransactionOption StopLossOption
        {
            get => _stopLossOption;
            private set
            {
                if (Equals(_stopLossOption, value))
                    return;
                _stopLossOption = value;
                RaisePropertyChanged(() => IsDirty);
                RaisePropertyChanged(() => IsUpdateOrderButtonEnabled);
                RaisePropertyChanged(() => StopLossOption);
            }
        }

        /// <summary>
        /// Holds a copy of the original stop order, with quantity and price set to 0, while the
        /// user has switched the stop-loss to a different type; OptionsOnOptionChanged sets and
        /// clears it.
        /// </summary>
        public IStopLossSelectableTransactionOption RemoveStopLossOption
        {
            get => _removeStopLossOption;
            private set
            {
                if (Equals(_removeStopLossOption, value))
                    return;
                _removeStopLossOption = value;
                RaisePropertyChanged(() => RemoveStopLossOption);
            }
        }

        public ITakeProfitSelectableTransactionOption TakeProfitOption
        {
            get => _takeProfitOption;
            private set
            {
                if (Equals(_takeProfitOption, value))
                    return;
                _takeProfitOption = value;
                RaisePropertyChanged(() => IsDirty);
                RaisePropertyChanged(() => IsUpdateOrderButtonEnabled);
                RaisePropertyChanged(() => TakeProfitOption);
            }
        }

        /// <summary>
        /// Recomputed on every read from the options' own dirty flags and from the price and
        /// quantity comparisons.
        /// </summary>
        public bool IsDirty => CheckIsDirty();

        #region Methods

        /// <summary>
        /// Raises the properties that move with each price tick or edit, re-validates, and asks the
        /// chart adapter to redraw. It is called from the OrderPrice setter, Prepare,
        /// InitializeViewModel and every market price update.
        /// </summary>
        public void NotifyVolatileProperties()
        {
            // MarketDirectionSelection is null until InitializeViewModel creates it, so the
            // direction part is skipped before then.
            if (MarketDirectionSelection != null)
            {
                if (_lastInformedDirection != CurrentDirection)
                {
                    RaisePropertyChanged(() => CurrentDirection)
                        .FireAndForget();
                }

                _lastInformedDirection = CurrentDirection;
            }

            // Raised by name because no property of that name is declared in this class.
            RaisePropertyChanged("TransactionType")
                .FireAndForget();

            TransactionPossibilityState = GetCurrentTransactionPossibilityState();

            RaisePropertyChanged(() => Quantity)
                .FireAndForget();

            RaisePropertyChanged(() => OrderPrice)
                .FireAndForget();

            RaisePropertyChanged(() => IsUpdateOrderButtonEnabled)
                .FireAndForget();

            _chartDataAdapter.ScheduleChartUpdate();
        }

        /// <summary>
        /// NavigationParameter is read by the validation helpers, so base.Prepare runs first. The
        /// options do not exist yet, so the price, quantity and direction setters only store values
        /// here; InitializeTransactionOptions pushes them on later. Setting IsAdvancedTicket to
        /// true builds nothing at this point because the rebuild flag is still false.
        /// </summary>
        public override void Prepare(IOrderDetailsParam parameter)
        {
            base.Prepare(parameter);

            Order = parameter.Order;
            var order = parameter.Order;
            Direction = order.Direction;
            TransactionResult = order;
            // Unwraps TriggerPrice and Quantity with .Value, so the navigated order must carry
            // both.
            OrderPrice = order.TriggerPrice.Value;
            Quantity = order.Quantity.Value;
            IsAdvancedTicket = true;
            
            RaisePropertyChanged(() => OrderPrice).FireAndForget();
            RaisePropertyChanged(() => Quantity).FireAndForget();

            NotifyVolatileProperties();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The expiry option is disposed before the base tears the view down.
            ExpirationTypeOption?.Dispose();
            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Completes at once; this screen has nothing to reload.
        /// </summary>
        public Task Refresh()
        {
            return Task.CompletedTask;
        }

        public override void ViewStart()
        {
            base.ViewStart();

            // Each option's OptionChanged is wired here and unwired in ViewPause, so handlers stay
            // attached only while the view is showing.
            if (TakeProfitOption != null)
                TakeProfitOption.OptionChanged += OptionsOnOptionChanged;

            if (StopLossOption != null)
                StopLossOption.OptionChanged += OptionsOnOptionChanged;

            if (HedgingOption != null)
                HedgingOption.OptionChanged += OptionsOnOptionChanged;

            if (ToleranceOption != null)
                ToleranceOption.OptionChanged += OptionsOnOptionChanged;

            // Subscribes the stop and limit options in the list, mirroring UnsubscribeItems in
            // ViewPause.
            AttachTransactionOptionsEvents();
        }

        public override void ViewResume()
        {
            base.ViewResume();
            _performanceKpiService.EndMeasureDealTicket();
        }

        public override void ViewPause()
        {
            // Detaches the property handlers that InitializeAdditionalTransactionOptions attached.
            foreach (var option in TransactionOptions.OfType<ITransactionOption>())
            {
                option.PropertyChanged -= OptionOnPropertyChanged;
            }

            if (TakeProfitOption != null)
                TakeProfitOption.OptionChanged -= OptionsOnOptionChanged;

            if (StopLossOption != null)
                StopLossOption.OptionChanged -= OptionsOnOptionChanged;

            if (HedgingOption != null)
                HedgingOption.OptionChanged -= OptionsOnOptionChanged;

            if (ToleranceOption != null)
                ToleranceOption.OptionChanged -= OptionsOnOptionChanged;

            var items = TransactionOptions.OfType<ISubscriber>().ToList();
            UnsubscribeItems(items);

            base.ViewPause();
        }

        public override void OnDetachEvents()
        {
            // Undoes OnAttachEvents: chart observers, the price stream and the market's own
            // subscription.
            _chartDataAdapter.DetachObservers();
            _marketPriceSubscription?.Dispose();
            MarketPO?.Unsubscribe();
            base.OnDetachEvents();
        }

        /// <summary>
        /// Returns the screen's stop and limit children first and the order itself last. Children
        /// come from options that are filled in properly, so an edited but incomplete stop-loss is
        /// not drawn.
        /// </summary>
        public IList<IChartOrder> GetChartOrders()
        {
            var orderId = Order.OrderId;
            var orderType = Order.Type;
            var stopOrderId = Order.StopOrder != null ? new OrderId(Order.StopOrder.OrderId) : null;
            // Left null when the order has no limit order; the stop id above follows the same rule
            // for the stop order.
            var limitOrderId = Order.LimitOrder != null ? new OrderId(Order.LimitOrder.OrderId) : default;

            var chartOrder = new ChartOrder(orderId, stopOrderId, limitOrderId, Market.Id, Market.Name, Order.Quantity.Value, Direction, Order.TriggerPrice.Value, orderType, Order.TransactionId, Order.OrderStatus);

            var orders = GetChildOrders(orderId, orderType);
            orders.Add(chartOrder);
            return orders;
        }

        public int GetMarketPrecision()
        {
            return Market.GetPricePrecision();
        }

        /// <summary>
        /// This screen draws orders only, so no positions are returned and the P&amp;L provider is
        /// unused.
        /// </summary>
        public IList<IChartPosition> GetChartPositions(Func<PositionId, Money?> pnlProvider)
        {
            return new List<IChartPosition>();
        }

        /// <summary>
        /// Detaches both handlers and clears values before emptying the list, so removed options
        /// stop calling back into this view model. It also sets the flag that lets IsAdvancedTicket
        /// rebuild the options.
        /// </summary>
        protected virtual void ResetTransactionOptions()
        {
            foreach (var option in TransactionOptions.OfType<ITransactionOption>())
            {
                option.PropertyChanged -= OptionOnPropertyChanged;
                option.OptionChanged -= OptionsOnOptionChanged;
                option.ClearValues();
            }
            
            TransactionOptions.Clear();
            _canInitializeTransactionOptions = true;
        }

        /// <summary>
        /// Either option may still be null before InitializeTransactionOptions, so each is checked.
        /// </summary>
        protected virtual void SetDirectionForOptions(Direction direction)
        {
            if (TakeProfitOption != null)
                TakeProfitOption.Direction = direction;
            if (StopLossOption != null)
                StopLossOption.Direction = direction;
        }

        /// <summary>
        /// Null quantities are passed through as they are.
        /// </summary>
        protected virtual void SetQuantityForOptions(decimal? value)
        {
            if (TakeProfitOption != null)
                TakeProfitOption.Quantity = value;
            if (StopLossOption != null)
                StopLossOption.Quantity = value;
        }

        #endregion

        #region Market

        /// <summary>
        /// The order as a row shows it.
        /// </summary>
        public IOrderPO OrderPO => _orderPO ??= _mapper.Map<IOrder, IOrderPO>(Order);

        /// <summary>
        /// The transaction whose stop/limit orders the screen shows.
        /// </summary>
        public ITransactionResultBase AssociatedStopLimitHolder
        {
            // Write-only; it forwards to TransactionResult, which raises its own change.
            set => TransactionResult = value;
        }

        /// <summary>
        /// The market comes first: the options, the direction selector and the chart read it. The
        /// options are built once it is there, and the chart draws this screen's order and its
        /// stop/limit lines.
        /// </summary>
        protected override async Task InitializeViewModel()
        {
            MarketPO = await _marketPOFactory.Create(NavigationParameter.Market.Id);
            // The selector is read-only here, so the direction shown always follows the order's
            // Direction.
            MarketDirectionSelection = new MarketDirectionSelectionPO(MarketPO, default, Direction, isReadOnly: true);

            // Options need Market, so they are built only after MarketPO is loaded.
            InitializeTransactionOptions();

            // Stop and limit lines are drawn for orders only, matching GetChartOrders, which
            // returns no positions.
            MarketChartViewModel.ShouldShowTakeProfitAndStopLossForPositions = false;
            MarketChartViewModel.ShouldShowTakeProfitAndStopLossForOrders = true;
            await base.InitializeViewModel();
            // The adapter is pointed at this view model only after the base chart setup has run;
            // it then pulls from GetChartOrders and GetMarketPrecision.
            _chartDataAdapter.SetSource(this);
            NotifyVolatileProperties();
        }

        /// <summary>
        /// Each price of the market moves the direction selector and the stop/limit options, then
        /// the screen's values and its chart.
        /// </summary>
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();
            _chartDataAdapter.AttachObservers();
            MarketPO?.Subscribe();
            // Any earlier price subscription is disposed first, so attaching twice does not
            // deliver each price twice.
            _marketPriceSubscription?.Dispose();
            _marketPriceSubscription = _marketPriceObserver.GetMarketPriceObservable(Market.Id)
                .Subscribe(marketPrice =>
                {
                    OnMarketPriceChanged(marketPrice);
                    OnMarketPriceChangedSubscriber(marketPrice);
                });
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A null list yields empty strings for both fields, which is how ValidateOrder clears
        /// errors when price and quantity are unchanged.
        /// </summary>
        private void SetErrors(IList<ValidationFailure> errors)
        {
            OrderPriceError = errors?.GetMessage(nameof(OrderPrice)) ?? string.Empty;
            QuantityError =  errors?.GetMessage(nameof(Quantity)) ?? string.Empty;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Invoked by the chart's close-trade action; the async work is started and not awaited.
        /// </summary>
        private void CloseExistingOrder(int transactionId)
        {
            DoCloseExistingOrder(transactionId).FireAndForget();
        }

        /// <summary>
        /// Builds the options in display order: the view model itself, take-profit and stop-loss
        /// (non-DMA only), hedging (if allowed), expiry, then an EmptyItemPO. It caches the list,
        /// pushes the current direction, quantity and price, applies visibility, and formats the
        /// minimum-size hint.
        /// </summary>
        private void InitializeTransactionOptions()
        {

            // AddIfNotExist keeps the view model from appearing twice when the list already holds
            // it after a collapse to its first item.
            TransactionOptions.AddIfNotExist(this);

            // The old option's handler is removed before replacement so the discarded instance
            // cannot call back.
            if (TakeProfitOption != null)
                TakeProfitOption.OptionChanged -= OptionsOnOptionChanged;

            TakeProfitOption = CreateTakeProfitOption();

            if (StopLossOption != null)
                StopLossOption.OptionChanged -= OptionsOnOptionChanged;

            StopLossOption = CreateStopLossOption();

            // A non-null OrderId means the navigated order already has a stop order; its type
            // becomes the baseline for OptionsOnOptionChanged.
            if (StopLossOption.OrderId != null)
            {
                _existingStopLossType = StopLossOption.StopLossType;
                _shouldClearStopLossType = StopLossOption.StopLossType;
                _isEditingStopLoss = true;
            }
            
            ToleranceOption = _toleranceTransactionOptionFactory.Create();

            // On DMA markets take-profit and stop-loss are still created and validated but are not
            // listed, so the user cannot see or edit them.
            if (!Market.IsDMA)
            {
                TransactionOptions.Add(TakeProfitOption);
                TransactionOptions.Add(StopLossOption);
            }

            // Hedging is shown only when the plugin allows it and the market is not a knockout; it
            // is pre-selected from the order's position method and locked.
            if (_interestingItemsPlugin.IsHedgeAllowed && !Market.IsKnockout)
            {
                var isSelected = GetInitialIsHedgingSelected();
                HedgingOption = _hedgingTransactionOptionFactory.Create(isSelected);
                HedgingOption.Selected = isSelected;
                HedgingOption.IsEditable = false;
                TransactionOptions.Add(HedgingOption);
            }
            
            AttachTransactionOptionsEvents();

            InitializeAdditionalTransactionOptions();

            // Appended last so the cached list always ends with this spacer.
            TransactionOptions.Add(new EmptyItemPO());

            _transactionOptionsCache = TransactionOptions.ToList();

            UpdateTransactionOptionsAfterCreation();
            SetVisibilityOfTransactionOptions(IsAdvancedTicket);

            // The minimum hint is set only when the market defines WebMinSize; otherwise
            // MinimumMessage keeps its previous value.
            if (Market.WebMinSize.HasValue)
            {
                var minSizeValue = Market.WebMinSize.Value;
                var minimumFormat = LocalizationProvider["MinimumFormat"];
                // Cut to the market's quantity decimal places so the hint matches what the amount
                // field can hold.
                var truncatedMinSizeValue = minSizeValue.TruncateWithSpecifiedDecimalPlaces(Market.QuantityDecimalPlaces);
                var minimumMessage = string.Format(minimumFormat, truncatedMinSizeValue.FromDecimalToString());
                MinimumMessage = minimumMessage;
            }
        }

        private bool GetInitialIsHedgingSelected()
        {
            // Hedging starts selected only for the LongOrShortOnly position method; every other
            // method leaves it unselected.
            return NavigationParameter.Order.PositionMethod == PositionMethod.LongOrShortOnly;
        }

        /// <summary>
        /// The options are created after Prepare has set these values, so they are copied across
        /// once here.
        /// </summary>
        private void UpdateTransactionOptionsAfterCreation()
        {
            SetDirectionForOptions(Direction);
            SetQuantityForOptions(Quantity);
            SetOrderPriceForOptions(OrderPrice);
        }

        private void AttachTransactionOptionsEvents()
        {
            TransactionOptions.OfType<ISelectableTransactionLimitOption>().ToList()
                .ForEach(x => x.Subscribe());
        }

        /// <summary>
        /// Ids are checked in this order: the two constant ids only deselect an option; the
        /// take-profit's or stop-loss's order id asks for confirmation and then updates the order;
        /// any other id closes the screen's order through the chart. Every branch ends with a chart
        /// redraw.
        /// </summary>
        private async Task DoCloseExistingOrder(int id)
        {
            if (id == TakeProfitTransactionId)
            {
                TakeProfitOption.Selected = false;
            }
            else if (id == StopLossTransactionId)
            {
                StopLossOption.Selected = false;
            }
            else if (id == TakeProfitOption.OrderId)
            {
                await CloseTakeProfitOrder();
            }
            else if (id == StopLossOption.OrderId)
            {
                await CloseStopLossOrder();
            }
            else
            {
                await CloseChartOrder();
            }

            _chartDataAdapter.ScheduleChartUpdate();
        }

        /// <summary>
        /// Runs on every edit and price tick through GetCurrentTransactionPossibilityState, so it
        /// must stay cheap and free of side effects other than error text.
        /// </summary>
        private bool ValidateOrder()
        {
            // The order validator runs only when price or quantity differs from the navigated
            // order; for unchanged values it would only repeat errors the user never caused.
            var shouldValidateOrder = HasQuantityChanged() || HasOrderPriceChanged();

            var orderValidationResult = true;
            if (shouldValidateOrder)
            {
                var validationContext = new ValidationContext<IOrderProperties>(this);
                var validationResult = _orderValidator.Validate(validationContext);
                SetErrors(validationResult.Errors);
                orderValidationResult = validationResult.IsValid;
            }
            else
            {
                SetErrors(default);
            }

            var stopLossOptionValidationResult = true;
            var takeProfitOptionValidationResult = true;
            var expirationTypeOptionValidationResult = true;
            // Option validation counts only on the advanced ticket. For example, an advanced
            // ticket with a selected stop-loss that fails Validate returns false, but the same
            // stop-loss unselected is ignored by the override below.
            if (IsAdvancedTicket)
            {
                stopLossOptionValidationResult = StopLossOption?.Validate() ?? true;
                takeProfitOptionValidationResult = TakeProfitOption?.Validate() ?? true;
                expirationTypeOptionValidationResult = ExpirationTypeOption?.Validate() ?? true;
            }

            var stopLossOptionSelected = StopLossOption?.Selected ?? false;
            var takeProfitOptionSelected = TakeProfitOption?.Selected ?? false;

            if (stopLossOptionSelected is false)
                stopLossOptionValidationResult = true;

            if (takeProfitOptionSelected is false)
                takeProfitOptionValidationResult = true;
            
            // A true NIGO check blocks the update whatever the other results are.
            return !_nigoService.CheckIsNIGO() &&
                   orderValidationResult &&
                   stopLossOptionValidationResult &&
                   takeProfitOptionValidationResult &&
                   expirationTypeOptionValidationResult;
        }

        /// <summary>
        /// A null quantity counts as unchanged. With an order quantity of 10, a Quantity of 10
        /// gives false and 12 gives true; if the navigated quantity is null the lifted comparison
        /// makes any value count as changed.
        /// </summary>
        private bool HasQuantityChanged()
        {
            if (Quantity.HasValue)
            {
                return Quantity.Value != NavigationParameter?.Order?.Quantity?.Value;
            }

            return false;
        }

        /// <summary>
        /// Same rule as HasQuantityChanged, applied to the order's trigger price.
        /// </summary>
        private bool HasOrderPriceChanged()
        {
            if (OrderPrice.HasValue)
            {
                return OrderPrice.Value != NavigationParameter?.Order?.TriggerPrice?.Value;
            }

            return false;
        }

        private void RestoreInitialHedgingOption()
        {
            if (HedgingOption is not null)
            {
                // Used when the advanced ticket is switched off, so the hedge goes back to the
                // value it was created with.
                HedgingOption.Selected = HedgingOption.InitialIsSelectedValue;
            }
        }

        private void SetOrderPriceForOptions(decimal? value)
        {
            if (StopLossOption != null)
                StopLossOption.OrderPrice = value;
            if (TakeProfitOption != null)
                TakeProfitOption.OrderPrice = value;
        }

        /// <summary>
        /// Does nothing before the first build fills the cache. When hidden, only the cached first
        /// item stays, which is the view model itself when the list started empty.
        /// </summary>
        private void SetVisibilityOfTransactionOptions(bool visible)
        {
            if (_transactionOptionsCache != null)
            {
                if (visible)
                {
                    TransactionOptions.ReplaceWith(_transactionOptionsCache);
                }
                else
                {
                    TransactionOptions.ReplaceWith(new[] { _transactionOptionsCache.First() });
                }

                // HasTransactionOptions is computed from the list, so it is raised after each
                // swap.
                RaisePropertyChanged(() => HasTransactionOptions);
            }
        }

        /// <summary>
        /// Adds the expiry option, built from the navigated order's applicability and expiry time
        /// with the DMA flag. It then wires both handlers on every ITransactionOption in the list
        /// at that moment, so this must run after the other options are added.
        /// </summary>
        private void InitializeAdditionalTransactionOptions()
        {
            var applicability = NavigationParameter.Order.Applicability;
            var datetimeUTC = NavigationParameter.Order.ExpiryDateTimeUtc;
            ExpirationTypeOption = _orderExpirationTypeOptionFactory.CreateWithCancelledAndTimeOptions(applicability, "GoodTillCanceledOrTime", datetimeUTC, false, Market.IsDMA);
            TransactionOptions.Add(ExpirationTypeOption);

            foreach (var option in TransactionOptions.OfType<ITransactionOption>())
            {
                option.PropertyChanged += OptionOnPropertyChanged;
                option.OptionChanged += OptionsOnOptionChanged;
            }
        }

        /// <summary>
        /// When the order already has a limit order the option is created from the order, so it
        /// starts with that order's values; otherwise it starts empty in edit mode.
        /// </summary>
        private ITakeProfitSelectableTransactionOption CreateTakeProfitOption()
        {
            if (NavigationParameter.Order.LimitOrder is not null)
            {
                return _takeProfitTransactionOptionFactory.Create(TransactionMode.Edit, Market, NavigationParameter.Order);
            }

            return _takeProfitTransactionOptionFactory.Create(TransactionMode.Edit, Market);
        }

        /// <summary>
        /// Also called to build RemoveStopLossOption, so that copy reflects the navigated order's
        /// stop order.
        /// </summary>
        private IStopLossSelectableTransactionOption CreateStopLossOption()
        {
            if (NavigationParameter.Order.StopOrder is not null)
            {
                return _stopLossTransactionOptionFactory.Create(TransactionMode.Edit, Market, NavigationParameter.Order);
            }

            return _stopLossTransactionOptionFactory.Create(TransactionMode.Edit, Market);
        }

        /// <summary>
        /// Reacts to any option change. When editing an existing stop and the type changes again,
        /// the old prices are cleared. If the type now differs from the existing stop's type, a
        /// zeroed copy of the original goes into RemoveStopLossOption and the live option drops its
        /// OrderId. Switching back restores the OrderId and drops the copy. For example, existing
        /// type A, user picks B: the copy is created and OrderId becomes null; picks A again:
        /// OrderId returns.
        /// </summary>
        private void OptionsOnOptionChanged(object sender, OptionChangedEventArgs e)
        {
            if (_shouldClearStopLossType != StopLossOption.StopLossType && _isEditingStopLoss)
            {
                _shouldClearStopLossType = StopLossOption.StopLossType;
                StopLossOption.ClearPriceValues();
            }
            
            if (StopLossOption.StopLossType != _existingStopLossType)
            {
                RemoveStopLossOption = CreateStopLossOption();
                RemoveStopLossOption.Quantity = 0;
                RemoveStopLossOption.PriceValue = 0;

                StopLossOption.OrderId = null;
            }
            else if(RemoveStopLossOption != null)
            {
                StopLossOption.OrderId = RemoveStopLossOption.OrderId;
                RemoveStopLossOption = null;
            }

            // Re-validates and refreshes the dependent flags and the chart after the option state
            // has been settled above.
            TransactionPossibilityState = GetCurrentTransactionPossibilityState();
            RaisePropertyChanged(() => IsDirty);
            RaisePropertyChanged(() => IsUpdateOrderButtonEnabled);
            _chartDataAdapter.ScheduleChartUpdate();
        }

        private void OptionOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsDirty or Error changes from an option can alter this view model's dirty
            // state, so other names are ignored.
            if (e.PropertyName == nameof(IsDirty) || e.PropertyName == "Error")
            {
                RaisePropertyChanged(nameof(IsDirty));
            }
        }

        private async Task CloseTakeProfitOrder()
        {
            var dialog = DialogBuilder.Builder
                    .AddTitle(LocalizationProvider["CancelOrderCommandBuilderDeleteOrderTitle"])
                    .AddMessage(LocalizationProvider["CancelOrderCommandBuilderDeleteOrderMessage"])
                    .AddFirstButton(LocalizationProvider["Delete"])
                    .AddSecondButton(LocalizationProvider["Cancel"])
                    .Create();

            var dialogResult = await _dialogService.ShowDialog(dialog);

            // Only the first button, Delete, cancels the take-profit; dismissing or Cancel leaves
            // it untouched.
            if (dialogResult.Option == DialogOption.First)
            {
                CancelTakeProfit();
            }
        }

        private async Task CloseStopLossOrder()
        {
            var dialog = DialogBuilder.Builder
                .AddTitle(LocalizationProvider["CancelOrderCommandBuilderDeleteOrderTitle"])
                .AddMessage(LocalizationProvider["CancelOrderCommandBuilderDeleteOrderMessage"])
                .AddFirstButton(LocalizationProvider["Delete"])
                .AddSecondButton(LocalizationProvider["Cancel"])
                .Create();

            var dialogResult = await _dialogService.ShowDialog(dialog);

            // Only the first button, Delete, cancels the stop-loss.
            if (dialogResult.Option == DialogOption.First)
            {
                CancelStopLoss();
            }
        }

        private void CancelTakeProfit()
        {
            if (TakeProfitOption == null) return;

            // The handler is detached while values are cleared and the order updated, so
            // OptionsOnOptionChanged does not react to this programmatic change; it is reattached
            // after the initial values are reset.
            TakeProfitOption.OptionChanged -= OptionsOnOptionChanged;
            TakeProfitOption.ClearValues();
            TakeProfitOption.Selected = false;
            UpdateOrderCommand.Execute();
            TakeProfitOption.ResetInitialValues();
            TakeProfitOption.OptionChanged += OptionsOnOptionChanged;
        }

        private void CancelStopLoss()
        {
            if (StopLossOption == null) return;

            // Same detach, clear, update, reset and reattach sequence as CancelTakeProfit, applied
            // to the stop-loss.
            StopLossOption.OptionChanged -= OptionsOnOptionChanged;
            StopLossOption.ClearValues();
            StopLossOption.Selected = false;
            UpdateOrderCommand.Execute();
            StopLossOption.ResetInitialValues();
            StopLossOption.OptionChanged += OptionsOnOptionChanged;
        }

        private Task CloseChartOrder()
        {
            // Passes the navigated order's id and market with the delete confirmation text and a
            // true flag to the chart's CloseOrder.
            return MarketChartViewModel.CloseOrder(new OrderId(NavigationParameter.Order.OrderId), NavigationParameter.Order.Market.Id, LocalizationProvider["CancelOrderCommandBuilderDeleteOrderMessage"], true);
        }

        private bool GetUpdateOrderVisible()
        {
            // The update control is hidden for DMA markets and shown only while the chart hook is
            // visible.
            return ChartHookVisible && !IsUpdateDMAVisible;
        }

        private bool CheckIsDirty()
        {
            // Any one dirty option or a changed price or quantity makes the screen dirty.
            return ToleranceOption?.IsDirty is true ||
                   HedgingOption?.IsDirty is true||
                   StopLossOption?.IsDirty is true ||
                   TakeProfitOption?.IsDirty is true||
                   ExpirationTypeOption?.IsDirty is true ||
                   HasQuantityChanged() ||
                   HasOrderPriceChanged();
        }

        private TransactionPossibilityState GetCurrentTransactionPossibilityState()
        {
            return ValidateOrder() ? TransactionPossibilityState.Possible : TransactionPossibilityState.NotPossible;
        }

        /// <summary>
        /// Updates the direction selector and spread visibility, re-validates, then feeds the price
        /// to the stop and limit options.
        /// </summary>
        private void OnMarketPriceChanged(MarketPrice marketPrice)
        {
            MarketDirectionSelection.Update(marketPrice.ToUpdateParam());
            MarketDirectionSelection.IsSpreadValueVisible = SpreadVisible(marketPrice.MarketStatusSummary);
            TransactionPossibilityState = GetCurrentTransactionPossibilityState();
            
            StopLossOption.UpdateMarketPrice(marketPrice);
            TakeProfitOption.UpdateMarketPrice(marketPrice);
        }

        private bool SpreadVisible(MarketStatusSummary marketStatus)
        {
            // Spread is hidden only for Closed and Expired statuses; every other status shows it.
            return marketStatus != MarketStatusSummary.Closed && marketStatus != MarketStatusSummary.Expired;
        }

        private void OnMarketPriceChangedSubscriber(MarketPrice obj)
        {
            NotifyVolatileProperties();
        }

        /// <summary>
        /// The stop child is added before the limit child, and any result that comes back null is
        /// skipped.
        /// </summary>
        private IList<IChartOrder> GetChildOrders(long id, OrderV2Type? parentOrderType = default)
        {
            var orders = new List<IChartOrder>();

            var chartStopOrder = GetValidOrder(StopLossOption).ToChartOrder(id, parentOrderType);
            var chartLimitOrder = GetValidOrder(TakeProfitOption).ToChartOrder(id, parentOrderType);

            if (chartStopOrder is not null)
            {
                orders.Add(chartStopOrder);
            }

            if (chartLimitOrder is not null)
            {
                orders.Add(chartLimitOrder);
            }

            return orders;
        }

        /// <summary>
        /// Returns null for a missing option or one not filled in properly, so half-entered values
        /// never reach the chart.
        /// </summary>
        private IOrder GetValidOrder(ISelectableTransactionLimitOption option)
        {
            if (option is not null && option.IsFilledInProperly)
            {
                return _mapper.Map<ISelectableTransactionLimitOption, IOrder>(option);
            }

            return default;
        }
        #endregion
    }
}
