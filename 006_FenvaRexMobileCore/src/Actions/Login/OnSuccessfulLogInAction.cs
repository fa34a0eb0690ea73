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
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Listeners.Interfaces;
using FenvaRex.Mobile.Core.Models.Application.Interfaces;
using FenvaRex.Mobile.Core.Navigations;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Tabs;
using FenvaRex.Mobile.Shared.Infrastructure;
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
                IFullScreenActionsService fullScreenActionsService)
        {
            _messenger = messenger;
            _userRepository = userRepository;
            _activityWatcher = activityWatcher;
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
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Runs when the action is given its source. Config is initialized only for biometric or
        /// login-screen logins; any other source leaves it untouched here.
        /// </summary>
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            if (ActionSource.IsBiometricLogin(actionSource) || ActionSource.IsLoginScreenLogin(actionSource))
            {
                _configService.Initialize();
            }
        }

        /// <summary>
        /// Post-login sequence. Order matters: first-time setup, then version check, then optional
        /// mocking, then startup initialization, and only after that the authenticated-only steps.
        /// </summary>
        private async Task InitializeAfterUserIsRetrieved(System.Threading.CancellationToken cancellationToken, LogInActionParameters parameter)
        {
            await FirstTimeSetupOrchestratorStep();

            var validationResult = await _applicationVersionValidatorService.ValidateVersionAsync().ConfigureAwait(true);

            // Returns early only when the first validation fails and the retry then succeeds. A
            // passing first check, or a failed retry, both fall through to the rest of the setup.
            if (ApplicationVersionValidationFailed(validationResult)
                && await RetryApplicationVersionValidationWasSuccessful(cancellationToken).ConfigureAwait(true))
            {
                return;
            }

            if (IsMockingActive)
            {
                await _startupInitializationService.InitializeMockingAsync();
            }

            try
            {
                // Use ConfigureAwait(true) to avoid UI thread crash on Android device
                await _startupInitializationService.InitializeAsync().ConfigureAwait(true);

                // Watchlist, streaming client, login tracking and credential saving run only for
                // an authenticated user. The background timer below does not depend on this check.
                if (UserIsAuthenticated)
                {
                    InitializeCryptoWatchlist();

                    InitializeDralelia();

                    TrackSuccessfulLogin();

                    // Awaited last in this block, so an exception from saving credentials reaches
                    // the catch below after streaming has already started and the login was
                    // tracked.
                    await _saveCredentialsAndClearSettingsIfNeededAction.ExecuteAsync(parameter,
                        cancellationToken).ConfigureAwait(true);
                }

                if (ShouldInitializeBackgroundTasks(parameter.Source))
                {
                    // Defers background data init by 3 seconds without awaiting it. Exceptions
                    // from InitAsync are not seen by this try/catch, and the subscription is never
                    // disposed here.
                    Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(async _ => await _appDataBackgroundInitializer.InitAsync());
                }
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
            _streamingClientsHolder.InitializeStreamClient();
        }

        private void TrackSuccessfulLogin()
        {
            // The label comes from the persisted user settings' login channel, so those settings
            // must already be stored when this runs.
            _analyticsService.TrackAction(SOLRIROAnalyticsActions.Logins, SOLRIROAnalyticsCategories.login_success,
                SOLRIROAnalyticsLabelGenerator.GenerateLoginChannelLabel(_userRepository.GetPersistedUserSettings().LoginMobileChannel));
        }

        #endregion Methods
    }
}
