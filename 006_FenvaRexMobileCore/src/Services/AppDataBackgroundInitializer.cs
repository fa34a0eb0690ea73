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
        private readonly IUserRepository _userRepository;
        private readonly IPrimaryPoolsInitializer _primaryPoolsInitializer;
        private readonly ITaskFactory _taskFactory;
        private readonly ITasksMonitoringService _tasksMonitoringService;
        private readonly IGlobalLSUpdatesService _globalLSUpdatesService;

        private readonly IPreloadPerformanceAnalyticsAction _preloadPerformanceAnalyticsAction;

        public AppDataBackgroundInitializer(
            IFxCurrencyRatesService fxCurrencyRatesService,
            IPreferredMarketQuantityService preferredMarketQuantityService,
            IInitializeSystemValuesService initializeSystemValuesService,
            IUserRepository userRepository,
            IClearOutdatedNewsAction clearOutdatedNewsAction,
            IPrimaryPoolsInitializer primaryPoolsInitializer,
            ITaskFactory taskFactory,
            ITasksMonitoringService tasksMonitoringService,
            IGlobalLSUpdatesService globalLSUpdatesService,
            IPreloadPerformanceAnalyticsAction preloadPerformanceAnalyticsAction)
        {
            _fxCurrencyRatesService = fxCurrencyRatesService;
            _preferredMarketQuantityService = preferredMarketQuantityService;
            _initializeSystemValuesService = initializeSystemValuesService;
            _clearOutdatedNewsAction = clearOutdatedNewsAction;
            _userRepository = userRepository;
            _primaryPoolsInitializer = primaryPoolsInitializer;
            _taskFactory = taskFactory;
            _tasksMonitoringService = tasksMonitoringService;

            _globalLSUpdatesService = globalLSUpdatesService;
            _preloadPerformanceAnalyticsAction = preloadPerformanceAnalyticsAction;
        }

        /// <summary>
        /// async void, so the caller cannot await this and an exception thrown here is not returned
        /// to it. The two awaited steps finish in order before the background task starts.
        /// </summary>
        public async void InitializeServices(CancellationToken cancellationToken = default)
        {
            // ConfigureAwait(false) lets the rest of this method resume on any thread, so nothing
            // after this line may rely on the calling thread.
            await _initializeSystemValuesService.Initialize(cancellationToken).ConfigureAwait(false);
            await _primaryPoolsInitializer.Initialize(cancellationToken);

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

                // Account updates and performance preloads start only after the awaited steps
                // above.
                _globalLSUpdatesService.StartListening();
                _preloadPerformanceAnalyticsAction.ExecuteGuarded();
            }, cancellationToken);
        }

        /// <summary>
        /// Same ordering as InitializeServices, but it keeps the existing pools and reinitialises
        /// them for the new account, and no cancellation token is passed anywhere.
        /// </summary>
        public async void ReloadServicesOnLinkedAccountSwitch()
        {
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
                _clearOutdatedNewsAction.ExecuteGuarded();
                // Listens again, for the new account.
                _globalLSUpdatesService.StopListening();
                _globalLSUpdatesService.StartListening();
                _preloadPerformanceAnalyticsAction.ExecuteGuarded();
            });
        }
    }
}
