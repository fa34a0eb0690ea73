/*
 * Decides the app's first screen and start steps when the shell starts. MetaTrader users, which
 * includes the case where User is null, first get an app version check. A hard upgrade requirement
 * runs the platform start action and publishes an initialization message carrying an error. In
 * every other case the demo account is checked, and then the flow picks one of three paths: the
 * NIGO alert when the app was restored after a system kill, a suspension popup followed by log-out
 * for a closed trading account, or the normal path. The normal path builds the financial header,
 * runs first-time initialization, publishes a success message and runs the start action once. The
 * header is rebuilt when currency rates load, and the demo account is checked again after a
 * reconnect.
 */
namespace FenvaRex.Mobile.Core.ViewModels
{
    using System.Threading;
    using FenvaRex.Domain.Pools.Interfaces;
    using FenvaRex.Domain.Repositories.Interfaces;
    using FenvaRex.Mobile.Core.Actions.App.Interfaces;
    using FenvaRex.Mobile.Core.Actions.Interfaces.Login;
    using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
    using FenvaRex.Mobile.Core.Attributes;
    using FenvaRex.Mobile.Core.Factories.PresentationObjects.ClientFinancialOverview.Interfaces;
    using FenvaRex.Mobile.Core.Errors;
    using FenvaRex.Mobile.Core.Listeners;
    using FenvaRex.Mobile.Core.Messenger.Observers.Base;
    using FenvaRex.Mobile.Core.Messenger.Observers.Shell;
    using FenvaRex.Mobile.Core.Models.Application.Interfaces;
    using FenvaRex.Mobile.Core.PlatformActions;
    using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview.Interfaces;
    using FenvaRex.Mobile.Core.Services.Application.Interfaces;
    using FenvaRex.Mobile.Core.Services.Interfaces;
    using FenvaRex.Mobile.Core.ViewModels.Base;
    using FenvaRex.Mobile.Core.ViewModels.Interfaces;
    using SOLRIRO.Shared.Abstractions.Interfaces;
    using SOLRIRO.Shared.Abstractions.Popup;
    using FenvaRex.Domain.Models.Enums;
    using FenvaRex.Mobile.Core.Common;
    using FenvaRex.Mobile.Core.Enums;
    using FenvaRex.Mobile.Core.Messenger.Messages;
    using FenvaRex.Mobile.Core.Models.Application;

    [ExcludeFromNavigationAnalytics]
    public partial class ShellViewModel : ViewModelBase, IShellViewModel, ISwitchAccountHandler, ICurrencyRatesLoadedListener
    {
        private readonly IStartShellPlatformAction _startShellPlatformAction;
        private readonly IApplicationVersionValidatorService _versionValidatorService;
        private readonly IApplicationVersionValidationAction _applicationVersionValidationAction;
        private readonly IMarginPool _marginPool;
        private readonly ILogOutAction _logOutAction;
        private readonly INIGOService _nigoService;
        private readonly IUserRepository _userRepository;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IInitializeSystemValuesService _initializeSystemValuesService;
        private readonly IActiveViewModelsService _activeViewModelsService;
        private readonly IClientFinancialOverviewHeaderPOFactory _headerPOFactory;

        /// <summary>
        /// Guards RunStartShellPlatformActionOnce. It is set before the action is awaited, so a
        /// second start during that await does not run the action again.
        /// </summary>
        private bool _alreadyAppeared = false;
        private bool _isInitialNavigationMadeForTheFirstTime = false;
        /// <summary>
        /// Cancelled and disposed during teardown, then set to null, so a later teardown finds
        /// nothing to cancel.
        /// </summary>
        private CancellationTokenSource _initializeSystemValuesCancellationTokenSource;
        private IClientFinancialOverviewHeaderPO _clientFinancialOverviewHeaderPO;

        public IClientFinancialOverviewHeaderPO ClientFinancialOverviewHeaderPO
        {
            get => _clientFinancialOverviewHeaderPO;
            // SetProperty raises a change notification, so a view bound to the header updates each
            // time it is rebuilt.
            private set => SetProperty(ref _clientFinancialOverviewHeaderPO, value);
        }
        /// <summary>
        /// True only when the user's contract is pending (NIGO). A null User gives false.
        /// </summary>
        public bool IsNIGO => User?.AccountInformation?.Contract?.IsNIGO == true;
        /// <summary>
        /// A null User counts as a MetaTrader user. Only an explicit false excludes the user.
        /// </summary>
        public bool IsMetaTraderUser => User?.IsMetaTraderUser != false;
        /// <summary>
        /// Only the key's presence in the saved state is checked; its value is never read.
        /// </summary>
        private bool WasAppKilledBySystem => SavedStateBundle.ContainsKey(Constants.WAS_APP_KILLED_BY_SYSTEM);

        public ShellViewModel(IStartShellPlatformAction startShellPlatformAction,
            IApplicationVersionValidatorService versionValidatorService,
            IApplicationVersionValidationAction applicationVersionValidationAction,
            IClientFinancialOverviewHeaderPOFactory headerPOFactory,
            IMarginPool marginPool,
            ILogOutAction logOutAction,
            INIGOService nigoService,
            IUserRepository userRepository,
            IReloadPoolsWhenReconnectedAction reloadPoolsWhenReconnectedAction,
            IOpenPositionsPool openPositionsPool,
            IInitializeSystemValuesService initializeSystemValuesService,
            IActiveViewModelsService activeViewModelsService)
        {
            _startShellPlatformAction = startShellPlatformAction;
            _versionValidatorService = versionValidatorService;
            _applicationVersionValidationAction = applicationVersionValidationAction;
            _headerPOFactory = headerPOFactory;
            _marginPool = marginPool;
            _logOutAction = logOutAction;
            _nigoService = nigoService;
            _userRepository = userRepository;
            _openPositionsPool = openPositionsPool;
            _initializeSystemValuesService = initializeSystemValuesService;
            _activeViewModelsService = activeViewModelsService;
        }

        #region ViewModel lifecycle

        /// <summary>
        /// Being async void, this is not awaited by its caller, so the lifecycle goes on while the
        /// awaited steps below are still running.
        /// </summary>
        public override async void ViewStart()
        {
            base.ViewStart();

            CurrentUserContext();

            if (IsMetaTraderUser)
            {
                // The validation answer goes to the guarded action first, and its State is
                // inspected only after that action completes.
                var versionValidationResult = await _versionValidatorService.GetValidationAnswer();
                await _applicationVersionValidationAction.ExecuteGuarded(versionValidationResult);
                {
                    if (versionValidationResult.State == VersionState.HardUpgradeRequired)
                    {
                        // The start action is called directly here, not through
                        // RunStartShellPlatformActionOnce, so _alreadyAppeared stays false. No
                        // header is built and no first-time initialization runs.
                        await _startShellPlatformAction.Run();

                        Messenger.Publish(new ShellInitializationMessage(this, StartShellErrors.APPLICATION_VERSION_NOT_SUPPORTED));
                    }
                    else
                    {
                        // Read before CheckDemoAccount is awaited.
                        var fromConnectivityFallback = this.WasAppKilledBySystem;

                        await CheckDemoAccount();

                        // When the app was restored and the contract is NIGO, the alert is shown
                        // and the closed-account check is skipped. The flow then still reaches the
                        // header, the initialization and the success message.
                        if (fromConnectivityFallback
                            && IsNIGO)
                        {
                            await NavigationService.Navigate<NigoAccountAlertViewModel>();
                        }
                        else
                        {
                            // For a closed account, the popup is awaited until dismissed. The user
                            // is then logged out and cleared, a message with a null error is
                            // published, and the method returns, so the header, initialization and
                            // start action never run.
                            if (User?.CurrentTradingAccount?.TradingAccountStatus == TradingAccountStatus.Closed)
                            {
                                await Navigate(PopupMessageDictionary.SuspendedForNonPaymentMinimalRequired);
                                await _logOutAction.ExecuteGuarded(LogOutMode.None);
                                _userRepository.ClearUser();

                                Messenger.Publish(new ShellInitializationMessage(this, null));

                                return;
                            }
                        }

                        // The header is built and the view model initialized before the success
                        // message is published. The start action comes last.
                        ProduceClientFinancialOverviewHeader();
                        DoInitializeViewModelForFirstTime();

                        Messenger.Publish(new ShellInitializationMessage(this, null));
                        // The started shell follows the NIGO contract, tells the account's restrictions and opens a kept notification's page.
                        await RunStartShellPlatformActionOnce();
                        return;
                    }
                }
            }
            else
            {
                // Follows the same path as the non-upgrade branch above, without the version
                // check.
                var fromConnectivityFallback = this.WasAppKilledBySystem;

                await CheckDemoAccount();

                if (fromConnectivityFallback
                    && IsNIGO)
                {
                    await NavigationService.Navigate<NigoAccountAlertViewModel>();
                }
                else
                {
                    if (User?.CurrentTradingAccount?.TradingAccountStatus == TradingAccountStatus.Closed)
                    {
                        await Navigate(PopupMessageDictionary.SuspendedForNonPaymentMinimalRequired);
                        await _logOutAction.ExecuteGuarded(LogOutMode.None);
                        _userRepository.ClearUser();

                        Messenger.Publish(new ShellInitializationMessage(this, null));

                        return;
                    }
                }

                ProduceClientFinancialOverviewHeader();
                DoInitializeViewModelForFirstTime();

                Messenger.Publish(new ShellInitializationMessage(this, null));
                await RunStartShellPlatformActionOnce();
            }
        }

        /// <summary>
        /// The shell's start steps run when it first appears, not on each return to it (a closed screen, a log-out's way
        /// back), so its one NIGO follow is the one the log-out ends.
        /// </summary>
        private async System.Threading.Tasks.Task RunStartShellPlatformActionOnce()
        {
            // A second call returns without running the action.
            if (_alreadyAppeared)
                return;

            _alreadyAppeared = true;
            await _startShellPlatformAction.Run();
        }

        /// <summary>
        /// The shell reads its NIGO state again when the user's contract changes.
        /// </summary>
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();
            // The observer is constructed with this view model, so contract change messages reach
            // this instance.
            this.SubscribeAllMessenger(this, new IMessageObserver[] { new ContractChangedMessageShellObserver(this) });
        }

        public override void ViewResume()
        {
            // Adds nothing beyond the base resume.
            base.ViewResume();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Pending system-value initialization is cancelled first, and only then is base
            // teardown run.

            InitializeSystemValuesCancelAndDispose();

            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Async void like ViewStart, so the demo account check finishes after the base reconnect
        /// handling has returned.
        /// </summary>
        public override async void OnConnectionRestored()
        {
            base.OnConnectionRestored();

            await CheckDemoAccount();
        }

        private void InitializeSystemValuesCancelAndDispose()
        {
            // With no source, both calls are skipped. Setting the field to null makes a repeated
            // teardown do nothing.
            _initializeSystemValuesCancellationTokenSource?.Cancel();
            _initializeSystemValuesCancellationTokenSource?.Dispose();
            _initializeSystemValuesCancellationTokenSource = null;
        }

        #endregion
        #region ICurrencyRatesLoadedListener

        void ICurrencyRatesLoadedListener.OnCurrencyRatesLoaded()
        {
            // Rebuilding here gives the header a fresh presentation object each time the rates
            // change.
            ProduceClientFinancialOverviewHeader();
        }

        #endregion
        #region private methods

        private void ProduceClientFinancialOverviewHeader()
        {
            // The currency is null when User or its AccountInformation is null, and it is passed
            // to the factory unchanged.
            ClientFinancialOverviewHeaderPO = _headerPOFactory.OpenPositionsProfitOrLossPO(User?.AccountInformation?.ClientAccountCurrency);
        }

        /// <summary>
        /// Opens the popup as a dialog with its title, message and button, and ends when it closes.
        /// </summary>
        private Task Navigate(PopupMessage popup) =>
            DialogService.ShowDialog(DialogBuilder.Builder.AddTitle(LocalizationProvider[popup.TitleKey]).AddMessage(LocalizationProvider[popup.MessageKey]).AddFirstButton(LocalizationProvider[popup.ButtonKey]).Create());

        #endregion
    }
}
