/*
 * OrdersViewModel backs a portfolio screen with a list of open orders and a list of closed orders.
 * The constructor attaches it as the data context of two initialize actions, and ReplaceOpenOrders
 * and ReplaceClosedOrders overwrite the matching list in one step. While the view is resumed, it
 * listens to the active-orders and history pools, and each pool's update event re-runs the
 * matching action. ViewResume subscribes and then reloads both lists in the background, active
 * orders first. ViewPause removes the same handlers, so each resume must be paired with a pause.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.NavigationBarMenus.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Base;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using Humanizer;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ViewModels.Portfolio
{
    [Title("Orders")]
    public partial class OrdersViewModel : PortfolioItemViewModelBase, IOrdersViewModel
    {
        /// <summary>
        /// Each name is its own identifier string, so each constant's value equals its name.
        /// </summary>
        private const string RefreshActiveOrdersActionName = nameof(RefreshActiveOrdersActionName);
        private const string RefreshOrdersHistoryActionName = nameof(RefreshOrdersHistoryActionName);

        /// <summary>
        /// The two initialize actions are held for the view model's lifetime; ForceHistoryUpdate
        /// and the two pool handlers execute them.
        /// </summary>
        private readonly IInitializeActiveOrdersAction _initializeActiveOrdersAction;
        private readonly IInitializeOrdersHistoryAction _initializeOrdersHistoryAction;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly IOrdersHistoryPool _ordersHistoryPool;
        private readonly IUserRepository _userRepository;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly IActiveOrdersMoreMenuAction _activeOrdersMoreMenuAction;

        public OrdersViewModel(IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            IUserRepository userRepository,
            IInitializeActiveOrdersAction initializeActiveOrdersAction,
            IInitializeOrdersHistoryAction initializeOrdersHistoryAction,
            IActiveOrdersPool activeOrdersPool,
            IOrdersHistoryPool ordersHistoryPool,
            ITimerWrapperFactory timerWrapperFactory,
            IActiveOrdersMoreMenuAction activeOrdersMoreMenuAction)
            : base(mainThreadAsyncDispatcher, userRepository)
        {
            _userRepository = userRepository;
            _initializeActiveOrdersAction = initializeActiveOrdersAction;
            _initializeOrdersHistoryAction = initializeOrdersHistoryAction;
            _activeOrdersPool = activeOrdersPool;
            _ordersHistoryPool = ordersHistoryPool;
            _timerWrapperFactory = timerWrapperFactory;
            _activeOrdersMoreMenuAction = activeOrdersMoreMenuAction;

            // The actions fill this view model's lists, so it is their data context.
            _initializeActiveOrdersAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            _initializeOrdersHistoryAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
        }

        private bool _ordersChangingFromDralelia;
        /// <summary>
        /// The setter only stores the value and raises no property-changed notification, so bound
        /// views do not see changes to it.
        /// </summary>
        public bool OrdersChangingFromDralelia
        {
            get => _ordersChangingFromDralelia;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ordersChangingFromDralelia = value;
            }
        }

        /// <summary>
        /// This is a plain auto-property with no change notification, and nothing in this class
        /// reads or writes it.
        /// </summary>
        public IActiveOrdersAggregate ActiveOrdersAggregate { get; set; }

        /// <summary>
        /// False when there are no open orders.
        /// </summary>
        public bool AllowsSelection => OpenItems.Any();

        /// <summary>
        /// These keys replace the base class's set of snackbars to dismiss for this screen.
        /// </summary>
        protected override string[] SnackbarsToDismiss { get; } =
        {
            "SuccessfulDeleteFavouriteToken",
            "PriceAlertDeletedToken",
            "FavouriteMarketAddedToken"
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewResume()
        {
            // The base resume runs before the pool handlers are attached and before the reload
            // starts.
            base.ViewResume();
            // Subscriptions are added on resume and removed on pause, so each pause must match one
            // resume. Otherwise handlers would stack and refresh more than once per update.
            SubscribeToOrders();
            // Pausing cleared both lists and updates raised meanwhile were never received, so both
            // are loaded again here.
            ForceHistoryUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewPause()
        {
            // The handlers are removed through the same method groups that SubscribeToOrders
            // added, so each -= cancels one earlier +=. An unmatched resume would leave a
            // duplicate handler behind.
            _activeOrdersPool.ItemsUpdated -= ActiveOrdersPoolOnActiveOrdersUpdated;
            _ordersHistoryPool.ItemsUpdated -= OrdersHistoryPoolOnOrdersHistoryUpdated;

            base.ViewPause();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.ItemsCollectionChanged(sender, e);
            // The list is reloaded and AllowsSelection re-raised after every collection change, so
            // an empty list turns selection off.
            RefreshListInteraction.Raise(false);
            // This is raised by hand because AllowsSelection is computed from OpenItems and has no
            // setter that could notify.
            RaisePropertyChanged(nameof(AllowsSelection));
        }

        /// <summary>
        /// The lambda builds its parameters each time the menu item runs, so the action gets a
        /// fresh ToList snapshot and the current emptiness flag. It does not get values captured
        /// when the menu was created. The false argument is passed through unchanged.
        /// </summary>
        protected override NavigationBarActions CreateTopMenu() => MoreMenu(NavigationActionItemType.PortfolioActiveOrdersMore, () =>
            _activeOrdersMoreMenuAction.ExecuteGuarded(new PortfolioItemMoreMenuParams(RequestDismissingSnackbars, false, OpenItems.Any(), OpenItems.ToList())));

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ForceHistoryUpdate()
        {
            // Runs off the calling thread. Active orders are loaded first because the history
            // refresh takes them as input.
            Task.Run(async () =>
                {
                    await _initializeActiveOrdersAction.ExecuteGuarded();
                    await _initializeOrdersHistoryAction.ExecuteGuarded();
                })
                .ContinueWith(t => IsBusy = false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubscribeToOrders()
        {
            // An event's += does not check for duplicates, so calling this twice without a
            // ViewPause in between attaches each handler twice.
            _activeOrdersPool.ItemsUpdated += ActiveOrdersPoolOnActiveOrdersUpdated;
            _ordersHistoryPool.ItemsUpdated += OrdersHistoryPoolOnOrdersHistoryUpdated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void ActiveOrdersPoolOnActiveOrdersUpdated(object sender, EventArgs e)
        {
            try
            {
                // The handler is async void because event handlers return void. The exception is
                // reported and then rethrown. With no awaiting caller, the rethrow is raised on
                // the synchronization context that was current when the handler started.
                await _initializeActiveOrdersAction.ExecuteGuarded();
            }
            catch (Exception exception)
            {
                ExceptionGuard.Report(exception);
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void OrdersHistoryPoolOnOrdersHistoryUpdated(object sender, EventArgs e)
        {
            try
            {
                // Only the history action runs here. Unlike ForceHistoryUpdate, active orders are
                // not reloaded first.
                await _initializeOrdersHistoryAction.ExecuteGuarded();
            }
            catch (Exception exception)
            {
                ExceptionGuard.Report(exception);
                throw;
            }
        }

        /// <inheritdoc />
        public Task ReplaceOpenOrders(IList<IOrderPO> openOrders)
        {
            // The work is synchronous, so the returned task is already complete and awaiting
            // callers continue at once.
            OpenItems.ReplaceWith(openOrders);
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task ReplaceClosedOrders(IList<IClosedOrderPO> closedOrders)
        {
            // The closed list is replaced in the same way as the open list. For example, replacing
            // with an empty list leaves ClosedItems empty rather than appending nothing.
            ClosedItems.ReplaceWith(closedOrders);
            return Task.CompletedTask;
        }
    }
}
