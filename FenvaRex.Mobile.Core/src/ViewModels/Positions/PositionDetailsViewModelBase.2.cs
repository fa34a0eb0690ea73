/*
 * Base view model for a position details screen. InitializeViewModel builds a market presentation
 * object and picks the positions aggregate, waiting for a pending update first when the navigation
 * parameter asks for it. While subscribed, it pushes market price, margin and PnL streams into the
 * summary presentation object, and reacts to order changes and open-position pool updates.
 * Subscriptions are attached only with internet access, dropped on connection loss or detach, and
 * restored with a refresh on reconnect. Subclasses supply dirty checking, refresh, order-change
 * handling and creation of the summary object.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.WeakSubscription;
using MvvmCross.ViewModels;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.Shared.Abstractions.Pools.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using SOLRIRO.Markets.Contracts.Services;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
	public abstract partial class PositionDetailsViewModelBase<TParam>
		: ChartContainerViewModelBase<TParam>, SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces.IThemeRepositoryOwner
		, FenvaRex.Mobile.Core.ViewModels.Interfaces.IPositionDetailsViewModelBase
		where TParam : IPositionDetailsParamBase
	{
		private readonly IWaitForPositionUpdateAction _waitForPositionUpdateAction;
		private readonly IRefreshPositionCommandBuilder _refreshPositionCommandBuilder;

		private readonly IActiveOrdersDraleliaUpdatesListenerProcessor _activeOrdersDraleliaUpdatesListenerProcessor;
		private readonly IPerformanceKPIService _performanceKpiService;
		private readonly IOpenPositionsPool _openPositionsPool;
		private readonly IMarketPriceObserver _marketPriceObserver;
		private readonly IMarginObserver _marginObserver;
		private readonly IPnLObserver _pnLObserver;
		private readonly IMarketPOFactory _marketPOFactory;
		private readonly ICheckForPositionDetailsRefreshAction _checkForPositionDetailsRefreshAction;
		private readonly IConnectivityWatcher _connectivityWatcher;

		private IMvxAsyncCommand _refreshPositionCommand;
		private IPositionsAggregate _positionsAggregate;

		/// <summary>
		/// True after Prepare runs. NavigationServiceOnBeforeNavigate clears it on any navigation
		/// other than showing another view model of this exact type, and ViewResume refreshes the
		/// position only while it is false.
		/// </summary>
		private bool _isPrepareExecuted;
		private IDisposable _beforeNavigateSubscription;
		private IDisposable _ordersChangeArrivedSubscription;
		private IDisposable _openPositionsPoolItemsUpdatedSubscription;
		private IDisposable _lsSubscriptions;
		private IUserRoles _userRoles;
		private IMarketPO _marketPO;
		private IPositionDetailsSummaryPO _transactionSummaryPO;
		private bool _isSetTpSlTextVisible;
		/// <summary>
		/// Backing flag that makes Subscribe a no-op when streams are already attached, so repeated
		/// attach calls do not stack handlers.
		/// </summary>
		private bool _subscribed;


		protected PositionDetailsViewModelBase(
			IRefreshPositionCommandBuilder refreshPositionCommandBuilder,
			ITransactionSummaryPOPortfolioFactory transactionSummaryPOFactory,
			IUserRepository userRepository,
			ICheckForPositionDetailsRefreshAction checkForPositionDetailsRefreshAction,
			IWaitForPositionUpdateAction waitForPositionUpdateAction,
			IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor,
			IPerformanceKPIService performanceKpiService,
			IOpenPositionsPool openPositionsPool,
			IUpdateOrClosePositionCommandBuilder updateOrClosePositionCommandBuilder,
			IChartContainerPOFactory chartContainerPOFactory,
			IConnectivityWatcher connectivityWatcher,
			IMarketPriceObserver marketPriceObserver,
			IMarginObserver marginObserver,
			IPnLObserver pnLObserver,
			IMarketPOFactory marketPOFactory
			) : base(chartContainerPOFactory)
		{
			_refreshPositionCommandBuilder = refreshPositionCommandBuilder;
			TransactionSummaryPOFactory = transactionSummaryPOFactory;
			UserRepository = userRepository;
			_activeOrdersDraleliaUpdatesListenerProcessor = activeOrdersDraleliaUpdatesListenerProcessor;
			_performanceKpiService = performanceKpiService;
			_openPositionsPool = openPositionsPool;
			_marketPriceObserver = marketPriceObserver;
			_marginObserver = marginObserver;
			_pnLObserver = pnLObserver;
			_marketPOFactory = marketPOFactory;
			// The field keeps whatever AttachBusyHandlerType returns, so later calls go through
			// the configured instance.
			_waitForPositionUpdateAction = waitForPositionUpdateAction.AttachBusyHandlerType(this);
			_checkForPositionDetailsRefreshAction = checkForPositionDetailsRefreshAction.AttachDataContext(this);

			_connectivityWatcher = connectivityWatcher;

			_refreshPositionCommandBuilder.AttachDataContext(this);

			UpdateOrClosePositionCommand = updateOrClosePositionCommandBuilder
				.AttachDataContext(this)
				.AttachActionSource(ExecutionContextInfrastructure.Enums.ActionSource.Local)
				.AttachInvocationOrigin(InvocationOrigin.PositionUpdateClose)
				.BuildCommand();
		}

		public override bool ChartHookVisible
		{
			get
			{
				// Hidden for option markets. This reads MarketPO.Market, so MarketPO must already
				// be set by InitializeViewModel before the getter is called.
				return base.ChartHookVisible && !((IMarketHolder)MarketPO).Market.IsOptionMarket();
			}
		}

		/// <summary>
		/// Reads and writes the direction of the first position in the aggregate, so it needs a
		/// non-empty PositionsAggregate.
		/// </summary>
		public Direction Direction
		{
			get
			{
				return FirstPosition.Direction;
			}

			set
			{
				if (Direction == value)
				{
					return;
				}

				FirstPosition.Direction = value;
				RaisePropertyChanged(() => Direction);
			}
		}

		/// <summary>
		/// Depends on UserRoles, which Prepare fills from the current user, so reading this before
		/// Prepare dereferences a null role set.
		/// </summary>
		public bool IsNfaUser => UserRoles.IsNfaUser;

		public IUserRoles UserRoles
		{
			get
			{
				return _userRoles;
			}
			private set
			{
				if (Equals(_userRoles, value))
				{
					return;
				}

				_userRoles = value;
				// IsNfaUser is derived from UserRoles, so it is announced together with it.
				RaisePropertyChanged(() => IsNfaUser);
				RaisePropertyChanged(() => UserRoles);
			}
		}

		public IMvxAsyncCommand RefreshPositionCommand
		{
			get
			{
				// Built on first access and cached; the data context is attached to the builder
				// again just before building.
				return _refreshPositionCommand
					?? (_refreshPositionCommand = _refreshPositionCommandBuilder
						.AttachDataContext(this).BuildCommand());
			}
		}

		public IMarketPO MarketPO
		{
			get
			{
				return _marketPO;
			}
			private set
			{
				if (Equals(_marketPO, value))
				{
					return;
				}

				_marketPO = value;
				// ChartHookVisible reads the market from MarketPO, so bindings are told to
				// re-evaluate it whenever the market object changes.
				RaisePropertyChanged(() => ChartHookVisible);
				RaisePropertyChanged(() => MarketPO);
			}
		}

		public IPositionDetailsSummaryPO TransactionSummaryPO
		{
			get
			{
				return _transactionSummaryPO;
			}
			private set
			{
				if (Equals(_transactionSummaryPO, value))
				{
					return;
				}

				_transactionSummaryPO = value;
				RaisePropertyChanged(() => TransactionSummaryPO);
			}
		}

		public IMarket Market => NavigationParameter.Market;

		public bool IsSetTpSlTextVisible
		{
			get
			{
				return _isSetTpSlTextVisible;
			}
			protected set
			{
				if (_isSetTpSlTextVisible == value)
				{
					return;
				}

				_isSetTpSlTextVisible = value;
				RaisePropertyChanged(() => IsSetTpSlTextVisible);
			}
		}

		public IPositionsAggregate PositionsAggregate
		{
			get
			{
				return _positionsAggregate;
			}

			set
			{
				if (Equals(_positionsAggregate, value))
				{
					return;
				}

				// Only a real change rebuilds the summary object and then calls Refresh. The
				// summary is replaced first so the subclass Refresh works against the summary that
				// matches the new aggregate.
				if (SetProperty(ref _positionsAggregate, value))
				{
					TransactionSummaryPO = CreateTransactionSummaryPO();
					Refresh();
				}

				// FirstPosition and Direction are both derived from the aggregate, so they are
				// re-announced after any assignment that gets past the equality check.
				RaisePropertyChanged(() => FirstPosition);
				RaisePropertyChanged(() => Direction);
			}
		}

		public IMvxCommand UpdateOrClosePositionCommand { get; }

		protected ITransactionSummaryPOPortfolioFactory TransactionSummaryPOFactory { get; }
		protected IUserRepository UserRepository { get; }

		protected bool Subscribed
		{
			get
			{
				return _subscribed;
			}
			private set
			{
				if (_subscribed == value)
				{
					return;
				}

				_subscribed = value;
				RaisePropertyChanged(() => Subscribed);
			}
		}

		public virtual void RefreshItems()
		{
		}

		/// <summary>
		/// Evaluated on each read; no change notification follows command state by itself, so
		/// ViewResume and OnMarketPriceChanged raise it explicitly.
		/// </summary>
		public bool CanUpdateOrCloseTrade => UpdateOrClosePositionCommand.CanExecute();

		public bool IsDirty => CheckIsDirty();

		/// <summary>
		/// First() throws when the aggregate has no positions.
		/// </summary>
		public IPosition FirstPosition => PositionsAggregate.Positions.First();

		public override void Prepare(TParam parameter)
		{
			base.Prepare(parameter);

			_isPrepareExecuted = true;
			var user = UserRepository.GetUser();
			UserRoles = user.Roles;
		}

		public override void OnConnectionLost()
		{
			base.OnConnectionLost();
			DetachEvents();
		}

		public override void OnConnectionRestored()
		{
			base.OnConnectionRestored();
			AttachEvents();
			// Updates sent while offline were missed, so after re-attaching the streams the
			// position is fetched again.
			RefreshPositionCommand.Execute();
		}

		public override void OnAttachEvents()
		{
			base.OnAttachEvents();

			// Without internet nothing is attached here; OnConnectionRestored attaches later.
			// Detaching first makes a repeated call replace the subscriptions instead of adding to
			// them.
			if (_connectivityWatcher.CurrentNetworkAccess != NetworkAccess.Internet)
			{
				return;
			}

			DetachEvents();
			AttachEvents();
		}

		public override void OnDetachEvents()
		{
			// Subscriptions are released before the base class runs its own detach logic.
			DetachEvents();
			base.OnDetachEvents();
		}

		public override void ViewResume()
		{
			base.ViewResume();

			if (_connectivityWatcher.CurrentNetworkAccess != NetworkAccess.Internet)
			{
				return;
			}

			// A screen resumed without a fresh Prepare, for example after navigating away and
			// back, refreshes its position.
			if (!_isPrepareExecuted)
			{
				RefreshPositionCommand.Execute();
			}

			RaisePropertyChanged(() => CanUpdateOrCloseTrade).FireAndForget();

			// Closes the measurement started in InitializeViewModel.
			_performanceKpiService.EndMeasureDealTicket();
		}

		protected override async Task InitializeViewModel()
		{
			// The market object is created first because ChartHookVisible and Subscribe both read
			// it.
			var marketPO = await _marketPOFactory.Create(NavigationParameter.PositionsAggregate.Market.Id);

			MarketPO = marketPO;

			_performanceKpiService.StartMeasureDealTicket();
			if (NavigationParameter.PositionIsWaitingForUpdate)
			{
				// Waits on the order id of the first navigated position. A null result leaves the
				// aggregate unset, and the fallback below applies.
				var orderId = NavigationParameter.PositionsAggregate.Positions.First().OrderId;
				var positionsAggregate = await _waitForPositionUpdateAction.ExecuteGuarded(orderId);

				if (positionsAggregate != null)
				{
					PositionsAggregate = positionsAggregate.PositionsAggregate;
				}
			}

			// Assigns the navigated aggregate only when no updated aggregate was obtained above,
			// so a waited result takes precedence.
			PositionsAggregate ??= NavigationParameter.PositionsAggregate;

			await base.InitializeViewModel();
		}

		protected abstract bool CheckIsDirty();

		protected abstract void Refresh();

		protected abstract void OnOrderChanged();

		protected virtual void AttachEvents()
		{
			Subscribe();

			// Any previous WillNavigate subscription is disposed first, so only one handler stays
			// registered.
			_beforeNavigateSubscription?.Dispose();
			_beforeNavigateSubscription = NavigationService.WeakSubscribe<IMvxNavigationService, EventHandler<IMvxNavigateEventArgs>, IMvxNavigateEventArgs>(nameof(NavigationService.WillNavigate), NavigationServiceOnBeforeNavigate);
		}

		protected virtual void DetachEvents()
		{
			Unsubscribe();

			_beforeNavigateSubscription?.Dispose();
			_beforeNavigateSubscription = null;
		}

		protected void Subscribe()
		{
			if (Subscribed)
			{
				return;
			}

			Subscribed = true;
			// Requires MarketPO and PositionsAggregate to be set. The three streams are grouped in
			// one composite so that Unsubscribe can release them together.
			MarketPO.Subscribe();

			_lsSubscriptions = new System.Reactive.Disposables.CompositeDisposable(
				_marketPriceObserver.GetMarketPriceObservable(((IMarketHolder)MarketPO).Market.Id).Subscribe(OnMarketPriceChanged),
				_marginObserver.GetMarginObservable(PositionsAggregate.Positions).Subscribe(OnMarginChanged),
				_pnLObserver.GetPnLObservable(PositionsAggregate.Positions, decimal.Zero).Subscribe(OnPnLChanged)
			);

			SubscribePositionAndOrdersUpdated();

			_ordersChangeArrivedSubscription?.Dispose();
			// A weak subscription to orders changes; disposing the old one first keeps a single
			// handler.
			_ordersChangeArrivedSubscription = _activeOrdersDraleliaUpdatesListenerProcessor.WeakSubscribe<IDraleliaUpdatesListenerProcessor<OrdersChange>, OrdersChange>(nameof(_activeOrdersDraleliaUpdatesListenerProcessor.ChangesArrived), OrdersSubscriptionOnValueChanged);
		}

		protected virtual void Unsubscribe()
		{
			// Null-conditional calls let this run safely even when Subscribe never ran or MarketPO
			// is still null.
			_lsSubscriptions?.Dispose();
			MarketPO?.Unsubscribe();

			UnsubscribePositionAndOrdersUpdated();

			_ordersChangeArrivedSubscription?.Dispose();
			_ordersChangeArrivedSubscription = null;

			Subscribed = false;
		}

		private async void OrdersSubscriptionOnValueChanged(object sender, OrdersChange e)
		{
			// OnOrderChanged runs only when the refresh-check action reports true for the changed
			// order id. Since this is an async void handler, the event source does not await it.
			var result = await _checkForPositionDetailsRefreshAction.ExecuteGuarded(e.OrderId);
			if (result)
			{
				OnOrderChanged();
			}
		}

		protected abstract IPositionDetailsSummaryPO CreateTransactionSummaryPO();

		protected virtual void OnMarketPriceChanged(MarketPrice marketPrice)
		{
			Market.UpdateMarketPrice(marketPrice);
			// Both the market model and the summary object get the new price.
			TransactionSummaryPO.UpdateMarketPrice(marketPrice);

			// CanUpdateOrCloseTrade is re-announced only while the subclass reports unsaved edits.
			if (IsDirty)
			{
				RaisePropertyChanged(() => CanUpdateOrCloseTrade).FireAndForget();
			}
		}

		private void OnMarginChanged(Money margin)
		{
			TransactionSummaryPO.UpdateMargin(margin);
		}

		private void OnPnLChanged(Money pnl)
		{
			TransactionSummaryPO.UpdatePnL(pnl);
		}

		private void NavigationServiceOnBeforeNavigate(object sender, IMvxNavigateEventArgs e)
		{
			// Showing another instance of this same view model type keeps the prepared flag; any
			// other navigation resets it, so ViewResume refreshes on return.
			if (e.ViewModel.GetType() == GetType())
			{
				if (e.Mode == MvvmCross.Navigation.EventArguments.NavigationMode.Show)
				{
					return;
				}
			}

			_isPrepareExecuted = false;
		}

		private void SubscribePositionAndOrdersUpdated()
		{
			_openPositionsPoolItemsUpdatedSubscription?.Dispose();
			// Listens weakly to ItemsUpdated on the open positions pool, disposing any earlier
			// subscription first.
			_openPositionsPoolItemsUpdatedSubscription = _openPositionsPool.WeakSubscribe<ITransactionsPool, EventArgs>(nameof(ITransactionsPool.ItemsUpdated), PositionAndOrdersUpdated);
		}

		private void UnsubscribePositionAndOrdersUpdated()
		{
			_openPositionsPoolItemsUpdatedSubscription?.Dispose();
			_openPositionsPoolItemsUpdatedSubscription = null;
		}

		private async void PositionAndOrdersUpdated(object sender, EventArgs e)
		{
			// Runs the refresh check for the first position's order and discards its result.
			// Unlike the orders handler, this path never calls OnOrderChanged.
			await _checkForPositionDetailsRefreshAction.ExecuteGuarded(FirstPosition.OrderId);
		}
	}
}
