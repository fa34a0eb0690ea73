using System;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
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

        private readonly IInitializeActiveOrdersAction _initializeActiveOrdersAction;
        private readonly IInitializeOrdersHistoryAction _initializeOrdersHistoryAction;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly IOrdersHistoryPool _ordersHistoryPool;
        private readonly IUserRepository _userRepository;
        private readonly ITimerWrapperFactory _timerWrapperFactory;

        private readonly INavigationActionItemsPortfolioActiveOrdersFactory _navigationActionItemsPortfolioActiveOrdersFactory;
        private readonly IActiveOrdersMoreMenuAction _activeOrdersMoreMenuAction;

        private bool _ordersChangingFromDralelia;
        /// <summary>
        /// Write-only: nothing in this class reads the stored value.
        /// </summary>
        public bool OrdersChangingFromDralelia
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ordersChangingFromDralelia = value;
            }
        }

        /// <summary>
        /// False when PresentationObjects is null or empty.
        /// </summary>
        public bool AllowsSelection => PresentationObjects?.Any() == true;

        protected override string[] SnackbarsToDismiss { get; } =
        {
            OrdersSnackbarCodes.SuccessfulDeleteFavouriteToken,
            OrdersSnackbarCodes.PriceAlertDeletedToken,
            OrdersSnackbarCodes.FavouriteMarketAddedToken
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewResume()
        {
            base.ViewResume();
            // Subscriptions are added on resume and removed on pause, so each pause must match one
            // resume. Otherwise handlers would stack and refresh more than once per update.
            SubscribeToOrders();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewPause()
        {
            _activeOrdersPool.ActiveOrdersUpdated -= ActiveOrdersPoolOnActiveOrdersUpdated;
            _ordersHistoryPool.OrdersHistoryUpdated -= OrdersHistoryPoolOnOrdersHistoryUpdated;

            base.ViewPause();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.ItemsCollectionChanged(sender, e);
            // The list is reloaded and AllowsSelection re-raised after every collection change, so
            // an empty list turns selection off.
            ReloadCrossPlatform();
            RaisePropertyChanged(nameof(AllowsSelection));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ForceHistoryUpdate()
        {
            // Runs off the calling thread. Active orders are loaded first because the history
            // refresh takes them as input.
            Task.Run(async () =>
                {
                    var openOrders = await _initializeActiveOrdersAction.Run(OptionalParameter<CurrentAccountAndUserCredentials>.CreateMissingParameter());
                    RefreshOrdersHistoryAndFinishActiveRefresh(openOrders);
                })
                .ContinueWith(t => Finish(t.Exception));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeMenuActions()
        {
            var navigationItems = _navigationActionItemsPortfolioActiveOrdersFactory.Create();
            MenuActions = new CiObservableCollection<INavigationActionItem>(navigationItems);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubscribeToOrders()
        {
            _activeOrdersPool.ActiveOrdersUpdated += ActiveOrdersPoolOnActiveOrdersUpdated;
            _ordersHistoryPool.OrdersHistoryUpdated += OrdersHistoryPoolOnOrdersHistoryUpdated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void ActiveOrdersPoolOnActiveOrdersUpdated(object sender, EventArgs e)
        {
            try
            {
                await RefreshActiveOrders();
            }
            catch (Exception exception)
            {
                await _navigationService.LogExceptionAndDisplayAppCrashDialog(exception);
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void OrdersHistoryPoolOnOrdersHistoryUpdated(object sender, EventArgs e)
        {
            try
            {
                await RefreshOrdersHistory();
            }
            catch (Exception exception)
            {
                await _navigationService.LogExceptionAndDisplayAppCrashDialog(exception);
                throw;
            }
        }
    }
}
