using System;
using System.Net.Http.Headers;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Interfaces.Login;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Settings.Parameters;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models.Application.Interfaces;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Models.Application;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    public partial class OnSuccessfulLogInAction : GuardedAction<LogInActionParameters>, IOnSuccessfulLogInAction
    {
        private readonly IMvxMessenger _messenger;
        private readonly IUserRepository _userRepository;
        private readonly IActivityWatcher _activityWatcher;
        private readonly IActivityWatcherLogoutService _activityWatcherLogoutService;
        private readonly IAnalyticsService _analyticsService;
        private readonly IChartsLifecycleManager _chartsLifecycleManager;
        private readonly IMvxNavigationService _navigationService;
        private readonly IBiometricAuthenticationService _biometricAuthenticationService;
        private readonly IApplicationVersionValidatorService _applicationVersionValidatorService;
        private readonly IApplicationVersionValidationAction _applicationVersionValidationAction;
        private readonly ISaveCredentialsAndClearSettingsIfNeededAction _saveCredentialsAndClearSettingsIfNeededAction;
        private readonly IApplicationStateWatcher _applicationStateWatcher;
        private readonly IFirstTimeSetUpOrchestrator _firstTimeSetUpOrchestrator;
        private readonly IAppDataBackgroundInitializer _appDataBackgroundInitializer;
        private readonly IStreamingClientsHolder _streamingClientsHolder;
        private readonly SOLRIRO.FenvaRex.Services.Dralelia.Interfaces.IStreamingClient _streamingClient;
        private readonly IDebugAnalyticsService _debugAnalyticsService;
        private readonly IConfigService _configService;
        private readonly IMockApiAndLsService _mockApiAndLsService;
        private readonly IStartupInitializationService _startupInitializationService;
        private readonly IUserGuidStorage _userGuidStorage;
        private readonly IFullScreenActionsService _fullScreenActionsService;

        #region Constructor

        public
            OnSuccessfulLogInAction(
                IMvxMessenger messenger,
                IUserRepository userRepository,
                IActivityWatcher activityWatcher,
                IActivityWatcherLogoutService activityWatcherLogoutService,
                IAnalyticsService analyticsService,
                IChartsLifecycleManager chartsLifecycleManager,
                IMvxNavigationService navigationService,
                IBiometricAuthenticationService biometricAuthenticationService,
                IApplicationVersionValidatorService applicationVersionValidatorService,
                IApplicationVersionValidationAction applicationVersionValidationAction,
                ISaveCredentialsAndClearSettingsIfNeededAction saveCredentialsAndClearSettingsIfNeededAction,
                IApplicationStateWatcher applicationStateWatcher,
                IFirstTimeSetUpOrchestrator firstTimeSetUpOrchestrator,
                IAppDataBackgroundInitializer appDataBackgroundInitializer,
                IThemeRepository themeRepository,
                IStreamingClientsHolder streamingClientsHolder,
                IDebugAnalyticsService debugAnalyticsService,
                IConfigService configService,
                IMockApiAndLsService mockApiAndLsService,
                IStartupInitializationService startupInitializationService,
                IUserGuidStorage userGuidStorage,
                IFullScreenActionsService fullScreenActionsService,
                SOLRIRO.FenvaRex.Services.Dralelia.Interfaces.IStreamingClient streamingClient)
        {
            _messenger = messenger;
            _userRepository = userRepository;
            _activityWatcher = activityWatcher;
            // Built with the log-in, so the inactivity log-out listens to the watcher the log-in starts.
            _activityWatcherLogoutService = activityWatcherLogoutService;
            _analyticsService = analyticsService;
            _chartsLifecycleManager = chartsLifecycleManager;
            _navigationService = navigationService;
            _biometricAuthenticationService = biometricAuthenticationService;
            _applicationVersionValidatorService = applicationVersionValidatorService;
            _applicationVersionValidationAction = applicationVersionValidationAction;
            _saveCredentialsAndClearSettingsIfNeededAction = saveCredentialsAndClearSettingsIfNeededAction;
            _applicationStateWatcher = applicationStateWatcher;
            _firstTimeSetUpOrchestrator = firstTimeSetUpOrchestrator;
            _appDataBackgroundInitializer = appDataBackgroundInitializer;
            _streamingClientsHolder = streamingClientsHolder;
            _debugAnalyticsService = debugAnalyticsService;
            _configService = configService;
            _mockApiAndLsService = mockApiAndLsService;
            _startupInitializationService = startupInitializationService;
            _userGuidStorage = userGuidStorage;
            _fullScreenActionsService = fullScreenActionsService;
            _streamingClient = streamingClient;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// After the post-login steps the user lands on the shell; a log-in stopped by the version
        /// check stays where it is.
        /// </summary>
        protected override async Task Execute(LogInActionParameters parameter, CancellationToken cancellationToken = default)
        {
            if (!await InitializeAfterUserIsRetrieved(cancellationToken, parameter)) return;

            _activityWatcher.StartWatching();

            // The log-in's regulatory messages are handled on their own screen before the shell opens.
            RegMessageHelper.SetTarget(RegulatoryMessageTrigger.Login);
            var regulatoryMessagesHandled = new TaskCompletionSource<bool>();
            if (await _navigationService.Navigate<RegulatoryMessageViewModel, TaskCompletionSource<bool>>(regulatoryMessagesHandled, cancellationToken: cancellationToken))
                await regulatoryMessagesHandled.Task;

            await _navigationService.Navigate<ShellViewModel>(cancellationToken: cancellationToken);
        }

        private Task FirstTimeSetupOrchestratorStep() => _firstTimeSetUpOrchestrator.Start();

        /// <summary>
        /// Anything but a valid version: an upgrade on offer or required, or a check that could
        /// not be made.
        /// </summary>
        private static bool ApplicationVersionValidationFailed(IVersionValidationResult validationResult) =>
            validationResult?.State != VersionState.Valid;

        /// <summary>
        /// Asks again and offers the upgrade; true when the upgrade is required, which ends the
        /// log-in here.
        /// </summary>
        private async Task<bool> RetryApplicationVersionValidationWasSuccessful(CancellationToken cancellationToken)
        {
            var validationResult = await _applicationVersionValidatorService.GetValidationAnswer(cancellationToken);
            await _applicationVersionValidationAction.ExecuteGuarded(validationResult, cancellationToken);
            return validationResult?.State == VersionState.HardUpgradeRequired;
        }

        private bool IsMockingActive => _mockApiAndLsService.IsWorkingInMockMode();

        private bool UserIsAuthenticated => _userRepository.IsCurrentUserAuthenticated;

        /// <summary>
        /// The background data (margin, positions, orders and their streams) is loaded for every log-in: the user's own, one
        /// from the settings and one with a link's session.
        /// </summary>
        private static bool ShouldInitializeBackgroundTasks(LogInActionParametersSource source) => true;

        private static void Log(params string[] parts) => AnotarLogger.Error(string.Concat(parts));

        private static readonly NLog.Logger AnotarLogger = NLog.LogManager.GetLogger(nameof(OnSuccessfulLogInAction));

        /// <summary>
        /// Runs when the action is given its source. Config is initialized only for biometric or
        /// login-screen logins; any other source leaves it untouched here.
        /// </summary>
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            if (ActionSource.IsBiometricLogin(actionSource) || ActionSource.IsLoginScreenLogin(actionSource))
            {
                _configService.ReadConfiguration();
            }
        }

        /// <summary>
        /// Post-login sequence. Order matters: first-time setup, then version check, then startup
        /// initialization, and only after that the authenticated-only steps.
        /// </summary>
        private async Task<bool> InitializeAfterUserIsRetrieved(System.Threading.CancellationToken cancellationToken, LogInActionParameters parameter)
        {
            await FirstTimeSetupOrchestratorStep();

            var validationResult = await _applicationVersionValidatorService.GetValidationAnswer(cancellationToken).ConfigureAwait(true);

            // Returns early only when the first validation fails and the retry then succeeds. A
            // passing first check, or a failed retry, both fall through to the rest of the setup.
            if (ApplicationVersionValidationFailed(validationResult)
                && await RetryApplicationVersionValidationWasSuccessful(cancellationToken).ConfigureAwait(true))
            {
                return false;
            }

            try
            {
                // Use ConfigureAwait(true) to avoid UI thread crash on Android device
                await _startupInitializationService.Initialize().ConfigureAwait(true);

                // Streaming client, login tracking and credential saving run only for an
                // authenticated user. The background timer below does not depend on this check.
                if (UserIsAuthenticated)
                {
                    InitializeDralelia();
                    // As on an account switch: the tables kept from the user before (a log-out only suspends the connection) are dropped,
                    // and their subscribers subscribe again, for this user's client account.
                    await _streamingClient.RemoveAllSubscriptions();

                    TrackSuccessfulLogin();

                    // Awaited last in this block, so an exception from saving credentials reaches
                    // the catch below after streaming has already started and the login was
                    // tracked.
                    await _saveCredentialsAndClearSettingsIfNeededAction.ExecuteGuarded(parameter,
                        cancellationToken).ConfigureAwait(true);
                }

                var (_, _, source) = parameter;
                if (ShouldInitializeBackgroundTasks(source))
                {
                    // Defers background data init by 3 seconds without awaiting it. Exceptions
                    // from InitializeServices are not seen by this try/catch, and the subscription is never
                    // disposed here.
                    Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(_ => _appDataBackgroundInitializer.InitializeServices());
                }

                return true;
            }
            catch (Exception ex)
            {
                // Logs the full exception text, then rethrows with the original stack so callers
                // still see the failure.
                Log("||\tException:\n ", ex.ToString(), "\t||");
                throw;
            }
        }
        
        private void InitializeDralelia()
        {
            _streamingClientsHolder.GetStreamingClient(StreamingClientType.G2).Initialize();
        }

        private void TrackSuccessfulLogin()
        {
            _analyticsService.TrackSuccessfulLogin();
        }

        #endregion Methods
    }
}
