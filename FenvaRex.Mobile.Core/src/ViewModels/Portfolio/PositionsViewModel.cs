/*
 * Drives the portfolio positions screen by running injected actions that reload the open positions
 * and the trade history, each reload going through its own throttler with a shared 200 ms window.
 * While the view is resumed it listens to the open-positions and trades-history pools. Each pool
 * update, and the resume itself, asks the matching throttler to rerun its initialise action.
 * Pausing or destroying the view removes those handlers, and destroying also clears the active
 * orders aggregate so its trade-margin subscription ends.
 */
using FenvaRex.Domain;
using FenvaRex.Domain.Adapter;
using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Factories.NavigationBarMenus.Interfaces;
using FenvaRex.Mobile.Core.Listeners;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Base;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Polly;
using System;
using System.Reactive.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.Portfolio
{
    [Title("Positions")]
    public partial class PositionsViewModel : PortfolioItemViewModelBase, IPositionsViewModel, ICurrencyRatesLoadedListener
    {
        /// <summary>
        /// Used as the window for both throttlers, not only the trades one: in the constructor 200
        /// becomes TimeSpan.FromMilliseconds(200).
        /// </summary>
        private const int TradesRefreshThrottleMs = 200;

        private bool _ordersChangingFromDralelia;

        private readonly bool _allowsSelection = false;

        private readonly IReplacePositionsWithNewSourceAction _replacePositionsWithNewSourceAction;
        private readonly IAnalyticsService _analyticsService;
        private readonly IInitializeOpenPositionsAction _initializeOpenPositionsAction;
        private readonly IInitializeTradesHistoryAction _initializeTradesHistoryAction;
        private readonly ISwitchNettedViewAction _switchNettedViewAction;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IOpenPositionsMoreMenuAction _openPositionsMoreMenuAction;
        private readonly ITradesHistoryPool _tradesHistoryPool;
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// The flag setters return early on equal values, so bindings are notified only when a flag
        /// really changes.
        /// </summary>
        private bool _showCommissions;
        private bool _showSpreadCost;
        private bool _showTaxes;
        private bool _itemsInNet;

        /// <summary>
        /// Each throttler wraps one reload action. ViewResume, pool updates, ForceHistoryUpdate and
        /// the currency-rates callback all go through these throttlers rather than calling the
        /// actions directly.
        /// </summary>
        private readonly FunctionThrottler _refreshOpenPositionsThrottler;
        private readonly FunctionThrottler _refreshTradesHistoryThrottler;
        private readonly object _lockToAvoidCollectionFromModificationDuringEnumeration;
        /// <summary>
        /// Kept so the setter can end the previous aggregate's trade-margin subscription before it
        /// subscribes the next one.
        /// </summary>
        private IActiveOrdersAggregate _activeOrdersAggregate;
        private IList<IPositionsAggregatePO> _openPositions;

        public PositionsViewModel(IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            IUserRepository userRepository,
            IReplacePositionsWithNewSourceAction replacePositionsWithNewSourceAction,
            IAnalyticsService analyticsService,
            IInitializeOpenPositionsAction initializeOpenPositionsAction,
            IInitializeTradesHistoryAction initializeTradesHistoryAction,
            ISwitchNettedViewAction switchNettedViewAction,
            IOpenPositionsPool openPositionsPool,
            ITradesHistoryPool tradesHistoryPool,
            ITaskFactory taskFactory,
            IOpenPositionsMoreMenuAction openPositionsMoreMenuAction)
            : base(mainThreadAsyncDispatcher, userRepository)
        {
            _userRepository = userRepository;
            _replacePositionsWithNewSourceAction = replacePositionsWithNewSourceAction;
            _analyticsService = analyticsService;
            _initializeOpenPositionsAction = initializeOpenPositionsAction;
            _initializeTradesHistoryAction = initializeTradesHistoryAction;
            _switchNettedViewAction = switchNettedViewAction;
            _openPositionsPool = openPositionsPool;
            _tradesHistoryPool = tradesHistoryPool;
            _openPositionsMoreMenuAction = openPositionsMoreMenuAction;

            // The actions fill this view model's lists, so it is their data context.
            _initializeOpenPositionsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            _initializeTradesHistoryAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            _switchNettedViewAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            _replacePositionsWithNewSourceAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);

            var throttleWindow = TimeSpan.FromMilliseconds(TradesRefreshThrottleMs);
            // The lambda hands the throttler the task returned by the open positions action.
            _refreshOpenPositionsThrottler = new FunctionThrottler(taskFactory, () => _initializeOpenPositionsAction.ExecuteGuarded(), throttleWindow);
            // The history refresh ends the busy state ViewStart raised before forcing it.
            _refreshTradesHistoryThrottler = new FunctionThrottler(taskFactory, async () =>
            {
                await _initializeTradesHistoryAction.ExecuteGuarded();
                IsBusy = false;
            }, throttleWindow);

            // The lambda reads OpenPositions each time the command runs, not when it is built, so
            // the switch action gets the list current at that moment.
            SwitchNettedViewCommand = new MvxAsyncCommand(() => _switchNettedViewAction.ExecuteGuarded(OpenPositions));
        }

        public MvxAsyncCommand SwitchNettedViewCommand { get; }

        public bool WaitingAndLoadingInProgress { get; set; }

        public bool SelectionSwitchedOff { get; set; }

        public bool ItemsInNet
        {
            get => _itemsInNet;
            set
            {
                // If the value is unchanged the setter returns here, so assigning the same value
                // raises no PropertyChanged.
                if (value == _itemsInNet)
                {
                    return;
                }

                _itemsInNet = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// There is only a setter: equal values are ignored and a real change is raised for
        /// bindings.
        /// </summary>
        public bool OrdersChangingFromDralelia
        {
            set
            {
                if (value == _ordersChangingFromDralelia)
                {
                    return;
                }
                _ordersChangingFromDralelia = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// The aggregate of the shown positions follows the trade-margin stream while it is this screen's.
        /// </summary>
        public IActiveOrdersAggregate ActiveOrdersAggregate
        {
            set
            {
                // The old aggregate unsubscribes before the new one subscribes, so two aggregates
                // never hold the subscription through this setter. Assigning the same instance
                // unsubscribes and then resubscribes it, and assigning null leaves nothing
                // subscribed.
                _activeOrdersAggregate?.UnsubscribeForTradeMarginSubscription();
                _activeOrdersAggregate = value;
                _activeOrdersAggregate?.SubscribeForTradeMarginSubscription();
            }
        }
        public bool AllowsSelection
        {
            get
            {
                return _allowsSelection;
            }
        }
        public bool ShowCommissions
        {
            set
            {
                if (value == _showCommissions)
                {
                    return;
                }
                _showCommissions = value;
                RaisePropertyChanged();
            }
        }
        public bool ShowSpreadCost
        {
            set
            {
                if (value == _showSpreadCost)
                {
                    return;
                }
                _showSpreadCost = value;
                RaisePropertyChanged();
            }
        }
        public bool ShowTaxes
        {
            get
            {
                return _showTaxes;
            }
        }

        public IList<IPositionsAggregatePO> OpenPositions
        {
            get => _openPositions;
            set
            {
                // This setter has no equality check, unlike the flag setters, so assigning the
                // same list still raises PropertyChanged and refreshes bindings.
                _openPositions = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Keys of the refresh failure and success snackbars for this screen. A new array is built
        /// on each read.
        /// </summary>
        protected override string[] SnackbarsToDismiss => (new string[] { "OpenPositionsRefreshFailedMessage", "OpenPositionsRefreshSuccededMessage" });

        public override void SetToDefaultViewModel()
        {
            base.SetToDefaultViewModel();

            // Reset through the setters, so a change is raised only for flags that were true.
            ShowCommissions = false;
            ShowSpreadCost = false;
            ItemsInNet = false;
            // Written to the field rather than through the setter, so this reset raises no change
            // notification.
            _ordersChangingFromDralelia = false;
        }

        /// <summary>
        /// Fills the open positions from the pool when the view model is initialised.
        /// </summary>
        protected override async Task InitializeViewModel()
        {
            await base.InitializeViewModel();
            // Runs after the base initialisation has completed, so the base state is in place
            // before the positions are loaded.
            await _initializeOpenPositionsAction.ExecuteGuarded();
        }
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            // Handlers are removed here as well as in ViewPause. Setting ActiveOrdersAggregate to
            // null then runs its setter, so the current aggregate unsubscribes from trade margin.
            _openPositionsPool.ItemsUpdated -= OpenPositionsPoolOnPositionsUpdated;
            _tradesHistoryPool.ItemsUpdated -= TradesHistoryPoolOnTradeHistoryUpdated;
            ActiveOrdersAggregate = null;
        }
        public override void ViewResume()
        {
            base.ViewResume();

            // Handlers are added on every resume and removed in ViewPause, so resume and pause
            // calls must pair; two resumes in a row would attach each handler twice.
            _openPositionsPool.ItemsUpdated += OpenPositionsPoolOnPositionsUpdated;
            _tradesHistoryPool.ItemsUpdated += TradesHistoryPoolOnTradeHistoryUpdated;

            // Both reloads are started without waiting. The discarded tasks let this lifecycle
            // call return at once.
            _ = _refreshOpenPositionsThrottler.Throttle();
            _ = _refreshTradesHistoryThrottler.Throttle();
        }

        public override void ViewPause()
        {
            base.ViewPause();
            _openPositionsPool.ItemsUpdated -= OpenPositionsPoolOnPositionsUpdated;
            _tradesHistoryPool.ItemsUpdated -= TradesHistoryPoolOnTradeHistoryUpdated;
        }

        protected override void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.ItemsCollectionChanged(sender, e);
        }
        protected override NavigationBarActions CreateTopMenu() => MoreMenu(NavigationActionItemType.PortfolioOpenPositionsMore, async () =>
        {
            // Passes whether any open items exist, a ToList copy of them and the current netted
            // flag. A null result gives a null Id, so the switch below is skipped.
            var option = await _openPositionsMoreMenuAction.ExecuteGuarded(new OpenPositionsMoreMenuParams(RequestDismissingSnackbars, false, OpenItems.Any(), OpenItems.ToList(), _itemsInNet));
            // Only the aggregation-type option does anything here. It runs the same command the
            // view binds, so a netted switch always takes one path.
            if (option?.Id == Actions.Portfolio.OpenPositionsMoreMenuAction.SwitchAggregationTypeOption)
                await SwitchNettedViewCommand.ExecuteAsync();
        });
        protected override void ForceHistoryUpdate()
        {
            // The caller does not wait for the history reload; the returned task is discarded.
            _ = _refreshTradesHistoryThrottler.Throttle();
        }
        private async void TradesHistoryPoolOnTradeHistoryUpdated(object sender, EventArgs e)
        {
            // Runs for each trades-history pool update while the view is resumed. The reload
            // itself goes through the throttler.
            await _refreshTradesHistoryThrottler.Throttle();
        }
        private async void OpenPositionsPoolOnPositionsUpdated(object sender, EventArgs e)
        {
            // Runs for each open-positions pool update while the view is resumed, and reloads
            // through the open positions throttler.
            await _refreshOpenPositionsThrottler.Throttle();
        }
        private void UpdateCachedAggregates(IList<IPositionsAggregatePO> openPositions)
        {
            // Task.Run moves the replace action off the calling thread, and its task is not
            // awaited, so the method returns before the cached aggregates are replaced.
            Task.Run(() => _replacePositionsWithNewSourceAction.ExecuteGuarded(openPositions));
        }
        void ICurrencyRatesLoadedListener.OnCurrencyRatesLoaded()
        {
            // A rates load triggers a history refresh only when the items status is Completed. In
            // any other status this callback does nothing.
            if (ItemsStatus == PortfolioItemStatus.Completed)
            {
                _ = _refreshTradesHistoryThrottler.Throttle();
            }
        }
    }
}
