/*
 * Reloads the app in place by clearing cached model data and navigation state. ExecuteAsync marks
 * the active view models busy on the main thread and then awaits ClearAll. ClearAll clears each
 * data pool in turn, clears chart instances, releases full-screen and campaign state, and
 * navigates to the first page. Last, on the main thread, it asks each view model in every
 * navigation stack to clear itself, logs how many view models remain, and lifts the busy state.
 * The busy state is lifted only at that final step, so an exception earlier in ClearAll leaves it
 * set.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.ReloadApp.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using MvvmCross.Navigation;
using ForceClosedReload = FenvaRex.Mobile.Core.ViewModels.Bases.Interfaces.IAutoClearOnForceClosedAppReload;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Actions.ReloadApp
{
    public partial class ReloadAppAction : GuardedAction, IReloadAppAction
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ICiViewModelLocator _locator;

        private readonly IMarginPool _marginPool;
        private readonly ISmartSignalsPool _smartSignalsPool;
        private readonly IPriceAlertPool _priceAlertPool;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly ITradesHistoryPool _tradesHistoryPool;
        private readonly IOrdersHistoryPool _ordersHistoryPool;
        private readonly IChartsLifecycleManager _chartsLifecycleManager;
        private readonly IFullScreenActionsService _fullScreenActionsService;
        private readonly IInboxCampaignsService _inboxCampaignsService;
        private readonly IActiveViewModelsService _activeViewModelsService;
        private readonly IPlatformCleanService _platformCleanService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReloadAppAction(IMvxNavigationService navigationService,
                               ICiViewModelLocator locator,
                               IMarginPool marginPool,
                               ISmartSignalsPool smartSignalsPool,
                               IPriceAlertPool priceAlertPool,
                               IOpenPositionsPool openPositionsPool,
                               IActiveOrdersPool activeOrdersPool,
                               ITradesHistoryPool tradesHistoryPool,
                               IOrdersHistoryPool ordersHistoryPool,
                               IChartsLifecycleManager chartsLifecycleManager,
                               IFullScreenActionsService fullScreenActionsService,
                               IInboxCampaignsService inboxCampaignsService,
                               IActiveViewModelsService activeViewModelsService,
                               IPlatformCleanService platformCleanService = null)
        {
            _navigationService = navigationService;
            _locator = locator;
            _marginPool = marginPool;
            _smartSignalsPool = smartSignalsPool;
            _priceAlertPool = priceAlertPool;
            _openPositionsPool = openPositionsPool;
            _activeOrdersPool = activeOrdersPool;
            _tradesHistoryPool = tradesHistoryPool;
            _ordersHistoryPool = ordersHistoryPool;
            _chartsLifecycleManager = chartsLifecycleManager;
            _fullScreenActionsService = fullScreenActionsService;
            _inboxCampaignsService = inboxCampaignsService;
            _activeViewModelsService = activeViewModelsService;
            _platformCleanService = platformCleanService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override async Task ExecuteAsync()
        {
            if (!CanRun())
                return;

            base.Execute();

            // we are setting busy state, part of requirements
            RunOnMainThread(() => _activeViewModelsService.SetAreBusyStateToActiveViewModels(true));

            // Busy is set before any data is cleared, so view models are marked before the data
            // behind them goes away.
            await ClearAll();
        }

        /// <summary>
        /// Steps run in a fixed order: data pools and charts first, then full-screen and campaign
        /// services, then navigation and view-model cleanup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task ClearAll()
        {
            //---------------------------------------------------
            // MODEL CLEARING SECTION ---------------------------

            // btw.: New caches should be added to this sequential
            // call in a way, that faster and lighter caches should
            // go first, in order to optimise the clearing time.

            await _marginPool.Clear();
            // The pools are cleared one after another, never in parallel. Each Clear finishes
            // before the next one starts.
            await _smartSignalsPool.Clear();
            await _priceAlertPool.Clear();
            await _openPositionsPool.Clear();
            await _activeOrdersPool.Clear();
            await _tradesHistoryPool.Clear();
            await _ordersHistoryPool.Clear();

            // btw.: If another pool requires refreshing application wide, suffix _DATA
            // -should be here-
            await _chartsLifecycleManager.ClearChartsInstancesAsync();


            // END OF MODEL CLEARING SECTION ---------------------
            //---------------------------------------------------

            // clearing fullscreen details
            _fullScreenActionsService.ReleaseFullScreenProvider();

            // clearing campaigns
            _inboxCampaignsService.ClearStoredCampaigns();

            // Awaited before the stacks are walked, so the loop below sees the stacks as they are
            // after this navigation.
            await _navigationService.ShowFirstPage();

            // The stack walk, the view-model count and the busy-state reset all run in this one
            // main-thread callback, in that order.
            RunOnMainThread(() =>
            {
                // The explicit type in the inner foreach casts each entry, so every view model on
                // a stack must implement the force-closed-reload interface or the cast throws.
                foreach (var navigationStack in _navigationService.NavigationStacks) // releasing all VMs - popping 
                    foreach (ForceClosedReload p in navigationStack)
                        p.AutoClearOnForceClosedAppReload();

                // Counted after the per-view-model clearing, so the log reports what is still held
                // in memory.
                var viewModelCount = _locator.ResolveViewModelCount();
                Log.Info($"After clearing memory, started app from reload button with {viewModelCount} viewmodels are in memory.");

                // enabling viewmodels
                _activeViewModelsService.SetAreBusyStateToActiveViewModels(false);
            });
        }
    }
}
