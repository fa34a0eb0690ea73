/*
 * The view model behind the details screen of an open position. It builds editable take-profit,
 * stop-loss and auto-rollover options from the first position in the aggregate, tracks whether any
 * of them is dirty, and acts as the data source for the chart adapter. RefreshItems rebuilds these
 * options between DetachEvents and AttachEvents, so event subscriptions always point at the
 * current option instances. Option changes flow through OnOptionChanged, which re-raises IsDirty
 * and CanUpdateOrCloseTrade and schedules a chart update. For NFA users who are not DMA users, the
 * quantities of the limit options come from AssociatedPositionsPO after a positions check action
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Domain.Extensions;
using MvvmCross.Base;
using FenvaRex.Domain.Interfaces.Validators;
using MvvmCross.Commands;
using MvvmCross.WeakSubscription;
using Mapster;
using MapsterMapper;
using SOLRIRO.Shared.Abstractions.Values;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using SOLRIRO.Markets.Contracts.Services;
using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
	public class PositionDetailsViewModel : PositionDetailsViewModelBase<IPositionDetailsParam>, IPositionDetailsViewModel, IChartDataSource
	{
		/// <summary>
		/// Fixed ids that CloseChartTrade maps to deselecting the take-profit or stop-loss option.
		/// They are compared before the options' real order ids.
		/// </summary>
		private const int TakeProfitChartActionId = 2;
		private const int StopLossChartActionId = 4;

		private readonly ITakeProfitTransactionOptionFactory _takeProfitTransactionOptionFactory;
		private readonly IStopLossTransactionOptionFactory _stopLossTransactionOptionFactory;

		private readonly ICustomSourceChartDataAdapter _chartDataAdapter;
		private readonly IAutoRolloverTransactionOptionFactory _autoRolloverTransactionOptionFactory;
		private readonly IMapper _mapper;
		private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;
		private readonly ICheckPositionsForNfaUserContextAction _checkPositionsForNfaUserContextAction;

		/// <summary>
		/// Weak subscriptions to each option's OptionChanged event. AttachEvents replaces them, and
		/// Unsubscribe disposes and nulls them.
		/// </summary>
		private IDisposable _takeProfitOptionChangedSubscription;
		private IDisposable _stopLossOptionChangedSubscription;
		private IDisposable _autoRolloverOptionChangedSubscription;

		private ITakeProfitSelectableTransactionOption _takeProfitOption;
		private IStopLossSelectableTransactionOption _stopLossOption;
		/// <summary>
		/// Created by OnOptionChanged when the chosen stop-loss type differs from the existing one,
		/// with quantity 0 and price 0. It keeps the old order id so that id can be handed back if
		/// the user returns to the original type.
		/// </summary>
		private IStopLossSelectableTransactionOption _removeStopLossOption;
		/// <summary>
		/// Type of the stop-loss order the position already had; OnOptionChanged compares against
		/// it. It is set only when the built stop-loss option carries an order id.
		/// </summary>
		private StopLossType? _existingStopLossType;
		/// <summary>
		/// Last stop-loss type seen while editing an existing stop loss. A mismatch with the
		/// current type clears the option's prices once per switch.
		/// </summary>
		private StopLossType? _shouldClearStopLossType;
		private IAutoRolloverSelectableTransactionOption _autoRolloverOption;
		/// <summary>
		/// This initial instance is the one the constructor attaches to the NFA positions check
		/// action as its data context.
		/// </summary>
		private IAssociatedPositionsPO _associatedPositionsPO =
			new AssociatedPositionsPO();
		private ITradeErrorPO _tradeError;
		private bool _isDMAUser;
		private bool _isEditingStopLoss;

		public ICiInteraction ReloadingItemsInteraction { get; } = new CiInteraction();

		public PositionDetailsViewModel(
			IRefreshPositionCommandBuilder refreshPositionCommandBuilder,
			ITakeProfitTransactionOptionFactory takeProfitTransactionOptionFactory,
			IStopLossTransactionOptionFactory stopLossTransactionOptionFactory,
			IUpdateOrClosePositionCommandBuilder updateOrClosePositionCommandBuilder,
			ICancelOrTradeAgainCommandBuilder cancelOrTradeAgainCommandBuilder,
			ICustomSourceChartDataAdapter chartDataAdapter,
			ITransactionSummaryPOPortfolioFactory transactionSummaryPOFactory,
			IUserRepository userRepository,
			ICheckForPositionDetailsRefreshAction checkForPositionDetailsRefreshAction,
			ICheckPositionsForNfaUserContextAction checkPositionsForNfaUserContextAction,
			IAutoRolloverTransactionOptionFactory autoRolloverTransactionOptionFactory,
			IWaitForPositionUpdateAction waitForPositionUpdateAction,
			IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor,
			IPerformanceKPIService performanceKpiService,
			IOpenPositionsPool openPositionsPool,
			IChartContainerPOFactory chartContainerPOFactory,
			IConnectivityWatcher connectivityWatcher,
			IMapper mapper,
			IMarketPriceObserver marketPriceObserver,
			IMarginObserver marginObserver,
			IPnLObserver pnLObserver,
			IMarketPOFactory marketPOFactory,
			IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher) : base(
				refreshPositionCommandBuilder,
				transactionSummaryPOFactory,
				userRepository,
				checkForPositionDetailsRefreshAction,
				waitForPositionUpdateAction,
				activeOrdersDraleliaUpdatesListenerProcessor,
				performanceKpiService,
				openPositionsPool,
				updateOrClosePositionCommandBuilder,
				chartContainerPOFactory,
				connectivityWatcher,
				marketPriceObserver,
				marginObserver,
				pnLObserver,
				marketPOFactory)
		{
			_takeProfitTransactionOptionFactory = takeProfitTransactionOptionFactory;
			_stopLossTransactionOptionFactory = stopLossTransactionOptionFactory;

			_chartDataAdapter = chartDataAdapter;

			_autoRolloverTransactionOptionFactory = autoRolloverTransactionOptionFactory;
			_mapper = mapper;
			_mainThreadAsyncDispatcher = mainThreadAsyncDispatcher;
			// UpdatePropertiesForNfaUser runs this action and then reads
			// AssociatedPositionsPO.AssociatedQuantity.
			_checkPositionsForNfaUserContextAction = checkPositionsForNfaUserContextAction
				.AttachDataContext(AssociatedPositionsPO);

			CancelOrTradeAgainCommand = cancelOrTradeAgainCommandBuilder
				.AttachDataContext(this)
				.AttachActionSource(ActionSource.Manual)
				.AttachInvocationOrigin(InvocationOrigin.PositionDetails)
				.BuildCommand();

			// Close buttons on chart lines call CloseChartTrade with the id of the line being
			// closed.
			ChartContainerPO.SetCloseTradeAction(CloseChartTrade);
		}

		/// <summary>
		/// The chart hook is hidden while a trade error with a non-empty message is present.
		/// </summary>
		public override bool ChartHookVisible => base.ChartHookVisible && !HasTransactionFailed;

		public IMvxCommand CancelOrTradeAgainCommand { get; }

		public ITakeProfitSelectableTransactionOption TakeProfitOption
		{
			get => _takeProfitOption;
			private set => SetProperty(ref _takeProfitOption, value);
		}

		public IStopLossSelectableTransactionOption StopLossOption
		{
			get => _stopLossOption;
			private set => SetProperty(ref _stopLossOption, value);
		}

		public IStopLossSelectableTransactionOption RemoveStopLossOption
		{
			get => _removeStopLossOption;
			private set => SetProperty(ref _removeStopLossOption, value);
		}

		public IAutoRolloverSelectableTransactionOption AutoRolloverOption
		{
			get => _autoRolloverOption;
			// ShowAutoRolloverOption is raised as well, because it is derived from the new
			// option's AutoRolloverAllowed.
			private set
			{
				if (Equals(_autoRolloverOption, value))
				{
					return;
				}

				_autoRolloverOption = value;
				RaisePropertyChanged(nameof(ShowAutoRolloverOption));
				RaisePropertyChanged(nameof(AutoRolloverOption));
			}
		}

		public decimal? Quantity => PositionsAggregate.Quantity.Value;

		public IAssociatedPositionsPO AssociatedPositionsPO
		{
			get => _associatedPositionsPO;
			set => SetProperty(ref _associatedPositionsPO, value);
		}

		public bool IsHedgeSelected
		{
			// Hedging counts as selected only for non-NFA users whose first position uses the
			// LongAndShort method.
			get => !IsNfaUser && FirstPosition.PositionMethod == PositionMethod.LongAndShort;
		}

		public bool ShowAutoRolloverOption => AutoRolloverOption?.AutoRolloverAllowed ?? false;

		public bool ShowTakeProfitStopLossOption =>
			!NavigationParameter.Market.IsDMA && !NavigationParameter.Market.IsOptionMarket();

		public bool HasTransactionFailed => !string.IsNullOrEmpty(TradeError?.Message);

		/// <summary>
		/// A new command is built on each read. Clearing TradeError turns HasTransactionFailed back
		/// to false and lets ChartHookVisible return to its base value.
		/// </summary>
		public IMvxCommand TryAgainCommand => new MvxCommand(() => { TradeError = null; });

		public ITradeErrorPO TradeError
		{
			get => _tradeError;
			// The derived HasTransactionFailed and ChartHookVisible are raised along with
			// TradeError, so bindings on them refresh too.
			set
			{
				if (Equals(_tradeError, value))
				{
					return;
				}

				_tradeError = value;
				RaisePropertyChanged(() => HasTransactionFailed);
				RaisePropertyChanged(() => ChartHookVisible);
				RaisePropertyChanged(() => TradeError);
			}
		}

		private bool IsDMAUser
		{
			get => _isDMAUser;
			set
			{
				if (_isDMAUser == value)
				{
					return;
				}

				_isDMAUser = value; RaisePropertyChanged(() => IsDMAUser);
			}
		}

		public int GetMarketPrecision() => Market.GetPricePrecision();

		/// <summary>
		/// Builds the chart order lines for the first position, with stop loss first and take
		/// profit second. GetOrder decides whether each line shows the edited option, nothing, or
		/// the existing order. First() throws when the aggregate holds no positions.
		/// </summary>
		public IList<IChartOrder> GetChartOrders()
		{
			var stopLossOrder = GetOrder(StopLossOption,
				FirstPosition.StopOrder);
			var takeProfitOrder = GetOrder(TakeProfitOption,
				FirstPosition.LimitOrder);

			return GetChartStopLossTakeProfit(null, PositionsAggregate.Positions.First().OrderId, stopLossOrder, takeProfitOrder);
		}

		/// <summary>
		/// Every chart position's close button is enabled from CanUpdateOrCloseTrade as it stands
		/// at the time of this call.
		/// </summary>
		public IList<IChartPosition> GetChartPositions(Func<PositionId, Money?> pnlProvider)
		{
			return PositionsAggregate.Positions.Select(s =>
			{
				var chartPosition = s.ToChartPosition(pnlProvider);
				chartPosition.CloseEnabled = CanUpdateOrCloseTrade;
				return chartPosition;
			}).ToList();
		}

		/// <summary>
		/// The user is read once here. IsDMAUser later makes UpdatePropertiesForNfaUser skip the
		/// NFA check.
		/// </summary>
		public override void Prepare(IPositionDetailsParam parameter)
		{
			base.Prepare(parameter);

			var user = UserRepository.GetUser();
			IsDMAUser = user.IsDMAUser;
		}

		/// <summary>
		/// Pairs with OnTradeUpdateError, which restores the subscriptions removed here if the
		/// update fails.
		/// </summary>
		public void OnBeforeTradeUpdate()
		{
			Unsubscribe();
		}

		public void OnTradeUpdateError()
		{
			Subscribe();
		}

		public void CancelFailedTransaction()
		{
			// No need to do anything, user is only allowed to retry the order in PositionDetailsViewModel
		}

		/// <summary>
		/// The view is signalled first. Events are detached before new options replace the old
		/// ones, so the old instances are unsubscribed. They are attached again only after the NFA
		/// quantities are applied. As async void, any exception after the await is not observed by
		/// a caller.
		/// </summary>
		public override async void RefreshItems()
		{
			ReloadingItemsInteraction.Raise();

			DetachEvents();
			SetStopAndLimitItems();
			SetAutoRolloverItem();
			await UpdatePropertiesForNfaUser();
			AttachEvents();

			RaisePropertyChanged(() => IsDirty).FireAndForget();
			RaisePropertyChanged(() => CanUpdateOrCloseTrade).FireAndForget();
		}

		/// <summary>
		/// Example: an option that is filled in properly is mapped to a new IOrder. An option whose
		/// order id matches the existing order and that is deselected yields null, so the line
		/// disappears. Otherwise the existing order is returned, which may itself be null. With a
		/// null option and a null order, Selected == false evaluates to false, so the null order is
		/// returned.
		/// </summary>
		protected IOrder GetOrder(ISelectableTransactionLimitOption option, IOrder order)
		{
			bool IsCurrentOrderDisabled() =>
				option?.OrderId == order?.OrderId &&
				option?.Selected == false;

			if (option?.IsFilledInProperly ?? false)
			{
				return _mapper.Map<ISelectableTransactionLimitOption, IOrder>(option);
			}

			if (IsCurrentOrderDisabled())
			{
				return null;
			}

			return order;
		}

		/// <summary>
		/// The chart shows take profit and stop loss for positions but not for orders. The adapter
		/// source is set and the NFA quantities applied before the first chart update is scheduled.
		/// </summary>
		protected override async Task InitializeViewModel()
		{
			await base.InitializeViewModel();

			MarketChartViewModel.ShouldShowTakeProfitAndStopLossForPositions = true;
			MarketChartViewModel.ShouldShowTakeProfitAndStopLossForOrders = false;

			_chartDataAdapter.SetSource(this);
			await UpdatePropertiesForNfaUser();
			_chartDataAdapter.ScheduleChartUpdate();
		}

		protected override void Refresh()
		{
			RefreshItems();
		}

		/// <summary>
		/// Each weak subscription is disposed before it is replaced, so repeated calls do not stack
		/// handlers. The options' own Subscribe runs after the base attach. The quantity handler is
		/// wired only for NFA users and only when AssociatedPositionsPO is the concrete
		/// AssociatedPositionsPO type.
		/// </summary>
		protected override void AttachEvents()
		{
			_takeProfitOptionChangedSubscription?.Dispose();
			_takeProfitOptionChangedSubscription =
				TakeProfitOption?.WeakSubscribe<ITransactionOption, OptionChangedEventArgs>(
					nameof(ITransactionOption.OptionChanged),
					OnOptionChanged);

			_stopLossOptionChangedSubscription?.Dispose();
			_stopLossOptionChangedSubscription =
				StopLossOption?.WeakSubscribe<ITransactionOption, OptionChangedEventArgs>(
					nameof(ITransactionOption.OptionChanged),
					OnOptionChanged);

			_autoRolloverOptionChangedSubscription?.Dispose();
			_autoRolloverOptionChangedSubscription =
				AutoRolloverOption?.WeakSubscribe<ITransactionOption, OptionChangedEventArgs>(
					nameof(ITransactionOption.OptionChanged),
					OnAutoRolloverOptionChanged);

			base.AttachEvents();

			TakeProfitOption?.Subscribe();
			StopLossOption?.Subscribe();
			_chartDataAdapter.AttachObservers();

			if (IsNfaUser)
			{
				if (AssociatedPositionsPO is AssociatedPositionsPO associatedPositionsPO)
				{
					associatedPositionsPO.PropertyChanged += AssociatedPositionPOOnPropertyChanged;
				}
			}
		}

		/// <summary>
		/// Mirrors AttachEvents except for the weak OptionChanged subscriptions, which stay alive
		/// until Unsubscribe runs or AttachEvents replaces them.
		/// </summary>
		protected override void DetachEvents()
		{
			base.DetachEvents();

			TakeProfitOption?.Unsubscribe();
			StopLossOption?.Unsubscribe();
			_chartDataAdapter.DetachObservers();

			if (IsNfaUser)
			{
				if (AssociatedPositionsPO is AssociatedPositionsPO associatedPositionsPO)
				{
					associatedPositionsPO.PropertyChanged -= AssociatedPositionPOOnPropertyChanged;
				}
			}
		}

		protected override void Unsubscribe()
		{
			base.Unsubscribe();
			_takeProfitOptionChangedSubscription?.Dispose();
			_takeProfitOptionChangedSubscription = null;
			_stopLossOptionChangedSubscription?.Dispose();
			_stopLossOptionChangedSubscription = null;
			_autoRolloverOptionChangedSubscription?.Dispose();
			_autoRolloverOptionChangedSubscription = null;
		}

		protected override IPositionDetailsSummaryPO CreateTransactionSummaryPO()
		{
			return TransactionSummaryPOFactory.CreateForPositionDetails(PositionsAggregate, IsNfaUser);
		}

		protected override void OnOrderChanged()
		{
			_chartDataAdapter.ScheduleChartUpdate();
		}

		/// <summary>
		/// No null checks on the options here, so SetStopAndLimitItems must have run before market
		/// prices arrive.
		/// </summary>
		protected override void OnMarketPriceChanged(MarketPrice marketPrice)
		{
			base.OnMarketPriceChanged(marketPrice);

			StopLossOption.UpdateMarketPrice(marketPrice);
			TakeProfitOption.UpdateMarketPrice(marketPrice);
		}

		/// <summary>
		/// Any single dirty option makes the view model dirty. An option that is null counts as
		/// clean.
		/// </summary>
		protected override bool CheckIsDirty()
		{
			return StopLossOption?.IsDirty == true ||
				   TakeProfitOption?.IsDirty == true ||
				   AutoRolloverOption?.IsDirty == true;
		}

		/// <summary>
		/// Pushes a recomputed associated quantity into both limit options for NFA users.
		/// </summary>
		private void AssociatedPositionPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(AssociatedPositionsPO.AssociatedQuantity))
			{
				SetQuantityForOptions(AssociatedPositionsPO.AssociatedQuantity.Value);
			}
		}

		/// <summary>
		/// Checks run in order: the fixed ids, then the existing stop-loss order id, then the
		/// take-profit order id. Any other id closes every position in the aggregate through the
		/// chart. Example: id 4 only deselects the stop-loss option, and nothing is sent.
		/// </summary>
		private void CloseChartTrade(int transactionId)
		{
			if (transactionId == TakeProfitChartActionId)
			{
				TakeProfitOption.Selected = false;
				return;
			}

			if (transactionId == StopLossChartActionId)
			{
				StopLossOption.Selected = false;
				return;
			}

			if (transactionId == StopLossOption?.OrderId)
			{
				CloseStopLossOrder();
				return;
			}

			if (transactionId == TakeProfitOption?.OrderId)
			{
				CloseTakeProfitOrder();
				return;
			}

			var positions = new ChartPositions(
				PositionsAggregate.Positions
					.Select(x => x.ToChartPosition(null) as ChartPosition)
					.ToList(),
				PositionsAggregate.Market as Market);

			MarketChartViewModel.ClosePosition(positions, true)
				.FireAndForget();
		}

		/// <summary>
		/// Cancels the first position's existing stop order through the chart, using the localized
		/// DisableStopLossMessage text.
		/// </summary>
		private void CloseStopLossOrder()
		{
			var stopLossOrder = FirstPosition.StopOrder;
			MarketChartViewModel
				.CloseOrder(new OrderId(stopLossOrder.OrderId), stopLossOrder.Market.Id,
					LocalizationProvider["DisableStopLossMessage"], false).FireAndForget();
		}

		/// <summary>
		/// Same as CloseStopLossOrder, but for the first position's limit order and the
		/// DisableTakeProfitMessage text.
		/// </summary>
		private void CloseTakeProfitOrder()
		{
			var takeProfitOrder = FirstPosition.LimitOrder;
			MarketChartViewModel
				.CloseOrder(new OrderId(takeProfitOrder.OrderId), takeProfitOrder.Market.Id,
					LocalizationProvider["DisableTakeProfitMessage"], false).FireAndForget();
		}

		/// <summary>
		/// Both options are rebuilt in Edit mode from the first position, and any pending removal
		/// option is dropped. When the stop loss has an order id, its type becomes both the
		/// existing and the last-seen type, and type-switch handling is enabled.
		/// </summary>
		private void SetStopAndLimitItems()
		{
			TakeProfitOption = _takeProfitTransactionOptionFactory.Create(TransactionMode.Edit, Market, FirstPosition);
			StopLossOption = _stopLossTransactionOptionFactory.Create(TransactionMode.Edit, Market, FirstPosition);
			RemoveStopLossOption = null;

			var editStopLoss = StopLossOption.OrderId.HasValue;
			if (editStopLoss)
			{
				_existingStopLossType = StopLossOption.StopLossType;
				_shouldClearStopLossType = StopLossOption.StopLossType;
				_isEditingStopLoss = true;
			}

			SetTpSlTextVisibility();
		}

		private void SetAutoRolloverItem()
		{
			// The auto-rollover setter skips the notifications when the factory returns an equal
			// option.
			AutoRolloverOption = _autoRolloverTransactionOptionFactory.Create(
				Market,
				FirstPosition.AutoRollover);
		}

		/// <summary>
		/// The set-TP/SL hint shows only when neither option is selected and the market is neither
		/// DMA nor an option market.
		/// </summary>
		private void SetTpSlTextVisibility()
		{
			IsSetTpSlTextVisible = !TakeProfitOption.Selected && !StopLossOption.Selected && ShowTakeProfitStopLossOption;
		}

		/// <summary>
		/// Example: the existing stop type is A and the user picks B. The prices are cleared, a
		/// removal option is created, and the stop-loss option loses its order id. Picking A again
		/// clears the prices once more, and the order id is copied back from the removal option,
		/// which is then dropped. Senders that are not limit options are ignored.
		/// </summary>
		private void OnOptionChanged(object sender, OptionChangedEventArgs e)
		{
			if (!(sender is ISelectableTransactionLimitOption))
			{
				return;
			}

			if (_shouldClearStopLossType != StopLossOption.StopLossType && _isEditingStopLoss)
			{
				_shouldClearStopLossType = StopLossOption.StopLossType;
				StopLossOption.ClearPriceValues();
			}

			if (StopLossOption.StopLossType != _existingStopLossType)
			{
				RemoveStopLossOption = _stopLossTransactionOptionFactory.Create(TransactionMode.Edit, Market, FirstPosition);
				RemoveStopLossOption.Quantity = 0;
				RemoveStopLossOption.PriceValue = 0m;
				StopLossOption.OrderId = null;
			}
			else if (RemoveStopLossOption != null)
			{
				StopLossOption.OrderId = RemoveStopLossOption.OrderId;
				RemoveStopLossOption = null;
			}

			SetTpSlTextVisibility();

			RaisePropertyChanged(() => IsDirty).FireAndForget();
			RaisePropertyChanged(() => CanUpdateOrCloseTrade).FireAndForget();
			_chartDataAdapter.ScheduleChartUpdate();
		}

		/// <summary>
		/// Auto-rollover changes only affect the dirty state and the update availability, and no
		/// chart update is scheduled.
		/// </summary>
		private void OnAutoRolloverOptionChanged(object sender, OptionChangedEventArgs e)
		{
			RaisePropertyChanged(() => IsDirty).FireAndForget();
			RaisePropertyChanged(() => CanUpdateOrCloseTrade).FireAndForget();
		}

		/// <summary>
		/// Runs only for NFA users who are not DMA users. Spread markets pass their price decimal
		/// places, and other markets pass 0. After the check, the property notification and the
		/// quantity update run on the main thread.
		/// </summary>
		private async Task UpdatePropertiesForNfaUser()
		{
			if (!IsNfaUser || IsDMAUser)
			{
				return;
			}

			var market = MarketPO.Market;
			var direction = Direction;
			var isPreviewTransaction = false;
			var proper = new NfaUserTransactionProperties(market, direction, isPreviewTransaction,
				(MarketPO.Market as ISpreadMarket)?.PriceDecimalPlaces ?? 0, null);
			await _checkPositionsForNfaUserContextAction.ExecuteGuarded(proper);
			await _mainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(async () =>
			{
				await RaisePropertyChanged(nameof(AssociatedPositionsPO));
				SetQuantityForOptions(AssociatedPositionsPO.AssociatedQuantity.Value);
			});
		}

		/// <summary>
		/// Null options are skipped because this can run from the PropertyChanged handler before
		/// the options exist.
		/// </summary>
		private void SetQuantityForOptions(decimal? quantity)
		{
			if (TakeProfitOption != null)
			{
				TakeProfitOption.Quantity = quantity;
			}

			if (StopLossOption != null)
			{
				StopLossOption.Quantity = quantity;
			}
		}

		/// <summary>
		/// Returns an empty list when both orders are null. Each line is built with the same order
		/// id and order type.
		/// </summary>
		private static List<IChartOrder> GetChartStopLossTakeProfit(OrderV2Type? orderType, long orderId,
			IOrder stopLimit, IOrder takeProfit)
		{
			var result = new List<IChartOrder>();

			if (stopLimit != null)
			{
				result.Add(stopLimit.ToChartOrder(orderId, orderType));
			}

			if (takeProfit != null)
			{
				result.Add(takeProfit.ToChartOrder(orderId, orderType));
			}

			return result;
		}
	}
}
