using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.News.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using System;
using Anotar.NLog;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Interfaces;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Loads app data after login or a linked-account switch: ordered, awaited set-up steps first,
    /// then the remaining loads on a background task.
    /// </summary>
    public class AppDataBackgroundInitializer : IAppDataBackgroundInitializer
    {
        private readonly IFxCurrencyRatesService _fxCurrencyRatesService;
        private readonly IPreferredMarketQuantityService _preferredMarketQuantityService;
        private readonly IInitializeSystemValuesService _initializeSystemValuesService;
        private readonly IClearOutdatedNewsAction _clearOutdatedNewsAction;
        private readonly IQuoteRepository _quoteRepository;
        private readonly ISetUpUserNotificationPreferencesAction _setUpUserNotificationPreferencesAction;
        private readonly IUserRepository _userRepository;
        private readonly IPrimaryPoolsInitializer _primaryPoolsInitializer;
        private readonly IRegisterPushTokenAction _registerPushTokenAction;
        private readonly ICheckNotificationEnabledAction _checkNotificationEnabledAction;
        private readonly IChartSettingsService _chartSettingsService;
        private readonly ITaskFactory _taskFactory;
        private readonly IAmlMessagesRepository _amlMessagesRepository;
        private readonly ITasksMonitoringService _tasksMonitoringService;
        private readonly IGlobalLSUpdatesService _globalLSUpdatesService;
        private readonly IOrdersV2GlobalResponseHandler _ordersV2GlobalResponseHandler;

        private readonly IPreloadPerformanceAnalyticsAction _preloadPerformanceAnalyticsAction;
        private readonly IInboxCampaignsService _inboxCampaignsService;
        private readonly IUpdateCashEquityOrderSessionManager _updateCashEquityOrderSessionManager;

        public AppDataBackgroundInitializer(
            IFxCurrencyRatesService fxCurrencyRatesService,
            IPreferredMarketQuantityService preferredMarketQuantityService,
            IInitializeSystemValuesService initializeSystemValuesService,
            IUserRepository userRepository,
            IClearOutdatedNewsAction clearOutdatedNewsAction,
            IQuoteRepository quoteRepository,
            ISetUpUserNotificationPreferencesAction setUpUserNotificationPreferencesAction,
            IPrimaryPoolsInitializer primaryPoolsInitializer,
            IRegisterPushTokenAction registerPushTokenAction,
            IChartSettingsService chartSettingsService,
            ITaskFactory taskFactory,
            IAmlMessagesRepository amlMessagesRepository,
            ITasksMonitoringService tasksMonitoringService,
            IGlobalLSUpdatesService globalLSUpdatesService,
            IOrdersV2GlobalResponseHandler ordersV2GlobalResponseHandler,
            IPreloadPerformanceAnalyticsAction preloadPerformanceAnalyticsAction,
            IInboxCampaignsService inboxCampaignsService,
            IUpdateCashEquityOrderSessionManager updateCashEquityOrderSessionManager,
            ICheckNotificationEnabledAction checkNotificationEnabledAction)
        {
            _fxCurrencyRatesService = fxCurrencyRatesService;
            _preferredMarketQuantityService = preferredMarketQuantityService;
            _initializeSystemValuesService = initializeSystemValuesService;
            _clearOutdatedNewsAction = clearOutdatedNewsAction;
            _quoteRepository = quoteRepository;
            _setUpUserNotificationPreferencesAction = setUpUserNotificationPreferencesAction;
            _userRepository = userRepository;
            _primaryPoolsInitializer = primaryPoolsInitializer;
            _registerPushTokenAction = registerPushTokenAction;
            _chartSettingsService = chartSettingsService;
            _taskFactory = taskFactory;
            _amlMessagesRepository = amlMessagesRepository;
            _tasksMonitoringService = tasksMonitoringService;

            _globalLSUpdatesService = globalLSUpdatesService;
            _ordersV2GlobalResponseHandler = ordersV2GlobalResponseHandler;
            _preloadPerformanceAnalyticsAction = preloadPerformanceAnalyticsAction;
            _inboxCampaignsService = inboxCampaignsService;
            _updateCashEquityOrderSessionManager = updateCashEquityOrderSessionManager;
            _checkNotificationEnabledAction = checkNotificationEnabledAction;
        }

        /// <summary>
        /// async void, so the caller cannot await this and an exception thrown here is not returned
        /// to it. The four awaited steps finish in order before the background task starts.
        /// </summary>
        public async void InitializeServices(CancellationToken cancellationToken = default)
        {
            // Runs the synchronous preference set-up on the thread pool so the calling context is
            // not blocked while it works.
            await Task.Run(() => _setUpUserNotificationPreferencesAction.Execute());
            // ConfigureAwait(false) lets the rest of this method resume on any thread, so nothing
            // after this line may rely on the calling thread.
            await _initializeSystemValuesService.Initialize(cancellationToken).ConfigureAwait(false);
            await _primaryPoolsInitializer.Initialize(cancellationToken);
            // Stops the monitored tasks before they are started again.
            await _tasksMonitoringService.StopAllTasks();
            _tasksMonitoringService.StartAndMonitor(TaskMonitoringKey.AmlMessages, _amlMessagesRepository.GetAmlMessages, cancellationToken);
            RegisterPushToken();

            /// Shouldn't be used non managed methods inside managed methods without
            /// awaiting for the corresponded action completion
            /// The wrong usage of the word "managed" is related to
            /// the status of awaiting and ending of the action, which should be managed
            /// `non-managed` methods should be only called once the system is completely
            /// initialized with all the action managed
            _taskFactory.CreateAndRun(async () =>
            {
                LogTo.Debug($"===|AppDataBackgroundInitializer.InitializeServices|=== " +
                $"Creation of initializer thread on Task => Thread id : {Thread.CurrentThread.ManagedThreadId}");

                // The Init calls and clears here run in sequence without being awaited.
                _fxCurrencyRatesService.ExecuteLoop();
                _preferredMarketQuantityService.Init();
                _clearOutdatedNewsAction.ExecuteGuarded();

                _inboxCampaignsService.SyncDataFromLocalytics();

                // Account updates, order responses and performance preloads start only after the
                // awaited steps above.
                _globalLSUpdatesService.RefreshAccountUpdates();
                _ordersV2GlobalResponseHandler.StartResponseListenering();
                _preloadPerformanceAnalyticsAction.ExecuteGuarded();
                _checkNotificationEnabledAction.ExecuteGuarded();
            }, cancellationToken);
        }

        /// <summary>
        /// Same ordering as InitializeServices, but it keeps the existing pools and reinitialises
        /// them for the new account, and no cancellation token is passed anywhere. The switch awaits it
        /// up to the monitored fetches started again (its regulatory messages read them); the loads below run on.
        /// </summary>
        public async Task ReloadServicesOnLinkedAccountSwitch()
        {
            await Task.Run(() => _setUpUserNotificationPreferencesAction.Execute());
            await _tasksMonitoringService.StopAllTasks();
            _tasksMonitoringService.StartAndMonitor(TaskMonitoringKey.AmlMessages, _amlMessagesRepository.GetAmlMessages);
            // Not awaited; if this returns a task, the background loads below can start before it
            // finishes.
            _primaryPoolsInitializer.RestartTransactionPools();

            /// Shouldn't be used non managed methods inside managed methods without
            /// awaiting for the corresponded action completion
            /// The wrong usage of the word "managed" is related to
            /// the status of awaiting and ending of the action, which should be managed
            /// `non-managed` methods should be only called once the system is completely
            /// initialized with all the action managed
            _taskFactory.CreateAndRun(async () =>
            {
                _fxCurrencyRatesService.ExecuteLoop();
                // A switch only refreshes the preferred quantity for the new account instead of
                // running a full Init.
                _preferredMarketQuantityService.UpdateInvestingClientServicePreferred();
                // Chart settings are initialised here but not in InitializeServices.
                _chartSettingsService.Init();
                _clearOutdatedNewsAction.ExecuteGuarded();
                // Switches the live account stream instead of refreshing it as the login path
                // does.
                _globalLSUpdatesService.SwitchAccount();
                // The argument true marks this handling as coming from an account switch, unlike
                // StartResponseListenering on login.
                _ordersV2GlobalResponseHandler.HandleResponses(true);
                _preloadPerformanceAnalyticsAction.ExecuteGuarded();
            });
        }

        /// <summary>
        /// Registers the push token in the background, then refreshes the monitored status under
        /// the push-token key so the monitor sees the send.
        /// </summary>
        private void RegisterPushToken()
        {
            _taskFactory.CreateAndRun(async () =>
              {
                  await _registerPushTokenAction.ExecuteGuarded().ConfigureAwait(false);
                  await _tasksMonitoringService.RefreshTaskStatus(TaskManagementKeys.SendPushTokenToBackendKey);
              });
        }
    }
}
