/*
 * Tears down a signed-in session in one async Logout call. It resets regulatory messages,
 * optionally starts a minimum-screen-time delay, and deletes the working account seed. It then
 * clears symbol, view-model and interesting-items state, stops activity watching, and suspends the
 * streaming connection, logging failures from those two. Next it ends cash equity sessions, stops
 * the listeners, the FX rate loop and the charts, and runs one batch of clears on the task
 * factory. Finally it clears the shared caches and works through a fixed list of pool and
 * repository clears one by one, before dropping the user and trading account and awaiting the
 * delay.
 */
using FenvaRex.Shared.ExtensionsMethods;
using FenvaRex.Shared.Logger.Extensions;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using SOLRIRO.Watchlists.Application.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Anotar.NLog;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Observers;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums.Localytics;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using NLog;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using IClearCachesService = FenvaRex.Domain.Adapter.Service.Interfaces.IClearCachesService;
using IQuoteRepository = FenvaRex.Domain.Adapter.Repositories.Interfaces.IQuoteRepository;
using ICiViewModelLocator = FenvaRex.Mobile.Core.Config.ICiViewModelLocator;
namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The class holds no session state of its own; each field is an injected collaborator assigned
    /// once in the constructor and read only by Logout.
    /// </summary>
    public class LogoutService : ILogoutService
    {
        #region Instance Variables Declaration

        private readonly IMarginPool _marginPool;
        private readonly ISmartSignalsPool _smartSignalsPool;
        private readonly IFxCurrencyRatesService _fxCurrencyRatesService;
        private readonly IActiveViewModelsService _activeViewModelsService;
        private readonly IOrdersV2GlobalResponseHandler _ordersV2GlobalResponseHandler;
        private readonly IUserRepository _userRepository;
        private readonly IPriceAlertPool _priceAlertPool;
        private readonly IActivityWatcher _activityWatcher;
        private readonly IStreamingClient _streamingClient;
        private readonly IWatchlistsService _watchlistsService;
        private readonly ICiViewModelLocator _locator;
        private readonly IChartsLifecycleManager _chartsLifecycleManager;
        private readonly ICurrencySymbolService _currencySymbolService;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly ITradesHistoryPool _tradesHistoryPool;
        private readonly IOrdersHistoryPool _ordersHistoryPool;
        private readonly IGlobalLSUpdatesService _globalLSUpdatesService;
        private readonly IUpdateCashEquityOrderSessionManager _updateCashEquityOrderSessionManager;
        private readonly IClearCachesService _clearCachesService;
        private readonly ICulturesRepository _culturesRepository;
        private readonly ICurrencyRepository _currencyRepository;
        private readonly IObserversCleaner _observersCleaner;
        private readonly IRegulatoryMessagesService _regulatoryMessagesService;
        private readonly IActiveOrdersDraleliaUpdatesListenerProcessor _activeOrdersDraleliaUpdatesListenerProcessor;
        private readonly IActiveDMAOrdersDraleliaUpdatesListenerProcessor _activeDMAOrdersDraleliaUpdatesListenerProcessor;
        private readonly IPreferredMarketQuantityService _preferredMarketQuantityService;
        private readonly ITryAgainService _tryAgainService;
        private readonly IQuoteRepository _quoteRepository;
        private readonly IPreferencesRepository _preferencesRepository;
        private readonly ITaskFactory _taskFactory;
        private readonly IInboxCampaignsService _inboxCampaignsService;
        private readonly ITradingAccountsService _tradingAccountsService;
        #endregion
        #region Constructor

        /// <summary>
        /// Stores each dependency without calling it, so constructing the service touches no pool,
        /// repository or connection; all the teardown happens in Logout.
        /// </summary>
        public LogoutService(IMarginPool marginPool,
            IUserRepository userRepository,
            IPriceAlertPool priceAlertPool,
            IActivityWatcher activityWatcher,
            IStreamingClient streamingClient,
            IWatchlistsService watchlistsService,
            ICiViewModelLocator locator,
            IChartsLifecycleManager chartsLifecycleManager,
            ICurrencySymbolService currencySymbolService,
            IInterestingItemsRepository interestingItemsRepository,
            IClientPreferencesRepository clientPreferencesRepository,
            IOpenPositionsPool openPositionsPool,
            IActiveOrdersPool activeOrdersPool,
            ITradesHistoryPool tradesHistoryPool,
            IOrdersHistoryPool ordersHistoryPool,
            IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor,
            IActiveDMAOrdersDraleliaUpdatesListenerProcessor activeDMAOrdersDraleliaUpdatesListenerProcessor,
            IPreferredMarketQuantityService preferredMarketQuantityService,
            ITryAgainService tryAgainService,
            IQuoteRepository quoteRepository,
            ISmartSignalsPool smartSignalsPool,
            IFxCurrencyRatesService fxCurrencyRatesService,
            IActiveViewModelsService activeViewModelsService,
            IOrdersV2GlobalResponseHandler ordersV2GlobalResponseHandler,
            IPreferencesRepository preferencesRepository,
            IGlobalLSUpdatesService globalLSUpdatesService,
            IUpdateCashEquityOrderSessionManager updateCashEquityOrderSessionManager,
            IClearCachesService clearCachesService,
            ICulturesRepository culturesRepository,
            ICurrencyRepository currencyRepository,
            ITaskFactory taskFactory,
            IInboxCampaignsService inboxCampaignsService,
            IObserversCleaner observersCleaner, 
            IRegulatoryMessagesService regulatoryMessagesService,
            ITradingAccountsService tradingAccountsService)
        {
            _marginPool = marginPool;
            _userRepository = userRepository;
            _priceAlertPool = priceAlertPool;
            _activityWatcher = activityWatcher;
            _streamingClient = streamingClient;
            _watchlistsService = watchlistsService;
            _locator = locator;
            _chartsLifecycleManager = chartsLifecycleManager;
            _currencySymbolService = currencySymbolService;
            _interestingItemsRepository = interestingItemsRepository;
            _clientPreferencesRepository = clientPreferencesRepository;
            _openPositionsPool = openPositionsPool;
            _activeOrdersPool = activeOrdersPool;
            _tradesHistoryPool = tradesHistoryPool;
            _ordersHistoryPool = ordersHistoryPool;
            _activeOrdersDraleliaUpdatesListenerProcessor = activeOrdersDraleliaUpdatesListenerProcessor;
            _activeDMAOrdersDraleliaUpdatesListenerProcessor = activeDMAOrdersDraleliaUpdatesListenerProcessor;
            _preferredMarketQuantityService = preferredMarketQuantityService;
            _tryAgainService = tryAgainService;
            _quoteRepository = quoteRepository;
            _smartSignalsPool = smartSignalsPool;
            _fxCurrencyRatesService = fxCurrencyRatesService;
            _activeViewModelsService = activeViewModelsService;
            _ordersV2GlobalResponseHandler = ordersV2GlobalResponseHandler;
            _preferencesRepository = preferencesRepository;
            _globalLSUpdatesService = globalLSUpdatesService;
            _updateCashEquityOrderSessionManager = updateCashEquityOrderSessionManager;
            _clearCachesService = clearCachesService;
            _culturesRepository = culturesRepository;
            _currencyRepository = currencyRepository;
            _taskFactory = taskFactory;
            _inboxCampaignsService = inboxCampaignsService;
            _observersCleaner = observersCleaner;
            _regulatoryMessagesService = regulatoryMessagesService;
            _tradingAccountsService = tradingAccountsService;
        }


        #endregion

        #region Public Members

        /// <summary>
        /// Tears down session state. The optional 500 ms delay keeps the logout screen up for a
        /// minimum time and runs alongside the cleanup.
        /// </summary>
        public async Task Logout(bool useMinimumScreenTimeDelay = true)
        {
            // Runs first and outside any try, so an exception here ends Logout before the delay
            // task is created or any other state is cleared.
            _regulatoryMessagesService.Reset();
            // Started first so it overlaps the rest of logout; it is cancelled through the logout
            // token.
            var minScreenTimeDelayTask = useMinimumScreenTimeDelay 
                ? Task.Delay(500, CancellationTokenProvider.LogoutCancellationToken.Token)
                : Task.CompletedTask;
            // The working account seed is removed before any cache clearing.
            SodiumCryptoHelper.DeleteWorkingAccountSeed();
            // just to clear the track record
            _currencySymbolService.Clear();
            // Invalidated before the rest of the log-out, and again with the other caches further down.
            _interestingItemsRepository.InvalidateCache();

            // Logged before the active view models are cleared, naming
            // SharedConstants.HomeViewModel as the home page after logout.
            global::FenvaRex.Shared.Logger.Logger.NavigationLogger.TraceInsightWithParams($"Logout home page set to {SharedConstants.HomeViewModel}", true);

            // Cleared before the streaming connection is suspended and before the pools and
            // repositories below are emptied.
            _activeViewModelsService.ClearAll();

            // Failures in stopping the watcher or the disconnect are logged and do not stop the
            // remaining cleanup.
            try
            {
                _activityWatcher.StopWatching();
            }
            catch(Exception ex)
            {
                // The exception is logged and swallowed, and execution moves on to suspending the
                // streaming connection.
                LogTo.Error(ex, "Error happened during StopObserving");
            }

            try
            {
                // Awaited inside the try, so both an exception thrown by the call and a faulted
                // returned task are caught and logged below.
                await _streamingClient.SuspendConnection();
            }
            catch (Exception ex)
            {
                // Swallowed after logging, so a failed suspend still lets the session managers,
                // listeners and pools be cleared.
                LogTo.Error(ex, "Error happened during Disconnect");
            }

            // The null-conditional lets logout run when no session manager was injected; no other
            // dependency has this guard, so the rest must be non-null.
            _updateCashEquityOrderSessionManager?.EndAllSessions();
            // This call, StopLoop and the charts clear are neither awaited nor wrapped in a try,
            // so an exception thrown synchronously by any of them ends Logout here.
            _globalLSUpdatesService.StopListening();
            // Not awaited: the stop and its final rate refresh may still be running while later
            // steps execute.
            _fxCurrencyRatesService.StopLoop();
            _chartsLifecycleManager.Clear();

            // These clears run on the task factory and are awaited before the caches are cleared.
            await _taskFactory.CreateAndRun(() =>
            {
                // The five calls run in this order within one delegate; a throw partway leaves the
                // later ones in the delegate unrun.
                _observersCleaner.Clean();
                
                // Pending try-again work is cancelled here, before _clearCachesService and the
                // pools in the list below are cleared.
                _tryAgainService.CancelAll();

                _preferredMarketQuantityService.Clear();
                _locator.ClearCache();
                _inboxCampaignsService.Clear();
            });

            // Called synchronously on the current thread, between the task-factory batch and the
            // Task.Run list.
            _clearCachesService.Clear();
            
            // These run one at a time in this order, each on the thread pool; an exception stops
            // the rest.
            var tasksToExecute = new List<Func<Task>>
            {
                _smartSignalsPool.EmptyPool,
                _marginPool.Clear,
                _watchlistsService.ClearCache,
                _priceAlertPool.Clear,
                _clientPreferencesRepository.ClearData,
                async () => _preferencesRepository.InvalidateCache(),
                async () => _interestingItemsRepository.InvalidateCache(),
                _openPositionsPool.Clear,
                _activeOrdersPool.Clear,
                _tradesHistoryPool.Clear,
                _ordersHistoryPool.Clear,
                async () => _culturesRepository.Clear(),
                async () => _currencyRepository.Clear(),
                _quoteRepository.Unsubscribe,
                _activeOrdersDraleliaUpdatesListenerProcessor.Clear,
                _activeDMAOrdersDraleliaUpdatesListenerProcessor.Clear,
                async () => _ordersV2GlobalResponseHandler.StopListening()
            };

            // The list holds 17 entries. Each entry is awaited before the next one starts, so, for
            // example, the open positions pool is cleared only after the client preferences and
            // both cache invalidations have finished. The async lambdas only wrap synchronous
            // calls, so their tasks are already complete when they return.
            foreach (var task in tasksToExecute)
            {
                // Task.Run with a Func<Task> unwraps the returned task, so this await waits for
                // the whole asynchronous clear, not just for it to be started.
                await Task.Run(task);
            }

            // The signed-out user is dropped, so the next start (a link's) opens the log-in, not the old session's shell.
            _userRepository.ClearUser();
            // The trading account switched to is not kept for the next log-in's user.
            _tradingAccountsService.ClearTradingAccount();

            // Awaited last so logout takes at least the minimum screen time.
            await minScreenTimeDelayTask;
        }
        #endregion
    }
}
