/*
 * Runs the welcome-back screen: it loads the regulatory disclaimer, shows a one-time session
 * timeout alert, and starts biometric login without user action when the logout mode allows it.
 * Prepare stores the logout mode and decides whether biometrics can be tried, and
 * InitializeViewModel sets the first disclaimer. Each ViewResume shows the alert, then starts a
 * disclaimer refresh and an automatic biometric attempt without awaiting them. Automatic and
 * button-started attempts share a one-slot semaphore and the IsLoginInProgress flag, so they run
 * one at a time, and a TooManyAttempts outcome disables the biometric button.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Regulations;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Commands.Login.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Biometric;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Services.Esma;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using MvvmCross.Base;
using MvvmCross.Commands;
using Plugin.Fingerprint.Abstractions;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn;

using Base;
using Interfaces;

/// <summary>
/// Entry screen offering the login and sign up options. It also contains the biometric login, which
/// can log in with no user intervention.
/// </summary>
public class InitialLoginViewModel : ViewModelBase<LogOutMode>, IInitialLoginViewModel
{
    private readonly ILogInViaBiometricAuthenticationAction _logInViaBiometricAuthenticationAction;
    private readonly ICreateRegulatoryMessageAction _createRegulatoryMessageAction;
    private readonly ITasksMonitoringService _tasksMonitoringService;
    private readonly IFingerprint _fingerprint;
    private readonly IDialogService _dialogService;
    private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;
    /// <summary>
    /// Admits one biometric attempt at a time; a second caller waits rather than failing, then
    /// checks CanTryBiometric again.
    /// </summary>
    private readonly SemaphoreSlim _semaphoreSlim = new(1, 1);
    private string _disclaimer;
    /// <summary>
    /// Replaced by each UpdateDisclaimerText call and cancelled by ViewDestroy, so a refresh whose
    /// monitored result arrives after the view is gone stops before building a new disclaimer.
    /// </summary>
    private CancellationTokenSource _disclaimerTaskCancellationToken;
    private LogOutMode _logOutMode;
    /// <summary>
    /// Backs BiometricButtonEnabled and turns false when an attempt reports TooManyAttempts.
    /// </summary>
    private bool _buttonEnabled = true;
    private bool _canTryBiometric = true;
    private bool _isLoginInProgress;
    /// <summary>
    /// Limits the inactivity alert to one showing per instance, even though ViewResume can run many
    /// times.
    /// </summary>
    private bool _inactivityAlertHasBeenDisplayed;

    public InitialLoginViewModel(ILogInViaBiometricAuthenticationAction logInViaBiometricAuthenticationAction,
        IFingerprint fingerprint, ICreateRegulatoryMessageAction createRegulatoryMessageAction,
        ITasksMonitoringService tasksMonitoringService, INavigateToApplyForAccountCommandBuilder navigateToApplyForAccountCommandBuilder, 
        INavigateToLoginViewModelCommandBuilder navigateToLoginViewModelCommandBuilder, IDialogService dialogService,
        IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher)
    {
        _logInViaBiometricAuthenticationAction = logInViaBiometricAuthenticationAction;
        _fingerprint = fingerprint;
        _createRegulatoryMessageAction = createRegulatoryMessageAction;
        _tasksMonitoringService = tasksMonitoringService;
        _dialogService = dialogService;
        _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher;
        
        GoToLoginCommand = navigateToLoginViewModelCommandBuilder.BuildCommand();

        SignUpCommand = navigateToApplyForAccountCommandBuilder.BuildCommand();

        // The can-execute check reads BiometricButtonEnabled, so the button greys out after
        // TooManyAttempts; the last argument disallows concurrent runs of the command itself.
        BiometricLoginCommand = new MvxAsyncCommand(LogInViaBiometricIfPossible,
            () => BiometricButtonEnabled, false);
    }

    public string Disclaimer
    {
        get => _disclaimer;
        private set
        {
            if (string.Equals(_disclaimer, value, StringComparison.Ordinal))
            {
                return;
            }

            _disclaimer = value;
            RaisePropertyChanged();
        }
    }

    public bool BiometricButtonEnabled
    {
        get => _buttonEnabled;
        private set
        {
            if (_buttonEnabled == value)
            {
                return;
            }

            _buttonEnabled = value;
            RaisePropertyChanged();
        }
    }

    public bool IsBiometricsVisible => CanTryBiometric;

    public IMvxAsyncCommand BiometricLoginCommand { get; }

    public IMvxAsyncCommand GoToLoginCommand { get; }

    public IMvxAsyncCommand SignUpCommand { get; }

    private bool CanTryBiometric
    {
        get => _canTryBiometric;
        set
        {
            if (_canTryBiometric == value)
            {
                return;
            }

            _canTryBiometric = value;
            RaisePropertyChanged(nameof(IsBiometricsVisible));
            RaisePropertyChanged();
        }
    }

    private bool IsLoginInProgress
    {
        get => _isLoginInProgress;
        set
        {
            if (_isLoginInProgress == value)
            {
                return;
            }

            _isLoginInProgress = value;
            RaisePropertyChanged();
        }
    }

    public override async void ViewResume()
    {
        base.ViewResume();

        // Awaited first, so the timeout dialog has been shown before the automatic biometric
        // prompt starts.
        await DisplayLogoutDueToInactivityAlert();
        // Not awaited, so biometric login does not wait for the monitored fetch.
        UpdateDisclaimerText().FireAndForget();
        // Automatic biometric login runs only when there was no logout or the app state was
        // unknown; in any other mode, such as DueToInactivity, it is left to the button.
        if (_logOutMode is LogOutMode.None or LogOutMode.DueToUnknownAppState)
        {
            LogInViaBiometricIfPossible().FireAndForget();
        }
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        base.ViewDestroy(viewFinishing);
        // Cancelling and then clearing the field both stop a pending refresh, because the later
        // check in UpdateDisclaimerText returns on null as well as on cancellation.
        _disclaimerTaskCancellationToken?.Cancel();
        _disclaimerTaskCancellationToken?.Dispose();
        _disclaimerTaskCancellationToken = null;
    }

    public override async void Prepare(LogOutMode parameter)
    {
        base.Prepare(parameter);
        // Prepare is async void, so CanTryBiometric may still hold its default when the view starts
        // using it; the logout mode is kept before the wait.
        _logOutMode = parameter;
        var isBiometricAvailable = await _fingerprint.IsAvailableAsync();
        // Requires both the user setting and device support; otherwise the biometric button is
        // hidden and no attempt is made.
        CanTryBiometric = Settings.IsBiometricAuthenticationEnabled & isBiometricAvailable;
        Title = LocalizationProvider["WelcomeBack"];
    }

    protected sealed override async Task InitializeViewModel()
    {
        await base.InitializeViewModel();

        var disclaimer = await _createRegulatoryMessageAction.ExecuteGuarded();
        Disclaimer = disclaimer;
    }

    private async Task LogInViaBiometricIfPossible()
    {
        // Cheap early exit while another attempt is running; calls that get past it before the
        // flag is set still queue on the semaphore.
        if (IsLoginInProgress)
        {
            return;
        }
        
        try
        {
            // The finally block releases the slot on every exit after this point, including the
            // early return below.
            await _semaphoreSlim.WaitAsync();
            if (!CanTryBiometric)
            {
                return;
            }
        
            IsLoginInProgress = true;
        
            var biometricAuthenticationState = await _logInViaBiometricAuthenticationAction.ExecuteGuarded();
            // Any state other than TooManyAttempts enables the button again, so a later attempt
            // can restore it.
            BiometricButtonEnabled = biometricAuthenticationState != BiometricAuthenticationState.TooManyAttempts;

            // Tells the command to re-run its can-execute check against the new
            // BiometricButtonEnabled value.
            BiometricLoginCommand.RaiseCanExecuteChanged();
        }
        finally
        {
            IsLoginInProgress = false;
            _semaphoreSlim.Release();
        }
    }

    private async Task UpdateDisclaimerText()
    {
        _disclaimerTaskCancellationToken = new CancellationTokenSource();
        // Waits for the result that the monitoring service holds under the FetchEsma key.
        var esmaResult = await _tasksMonitoringService.GetResult<EsmaRemoteFetchResult>(
            TaskMonitoringKey.FetchEsma);
        if (_disclaimerTaskCancellationToken is not {IsCancellationRequested: false})
        {
            return;
        }

        // The disclaimer is rebuilt only when the fetch reports a saved regional disclaimer; a
        // null result also returns here.
        if (esmaResult is not {IsRemoteRegionalDisclaimerWasSaved: true})
        {
            return;
        }

        var disclaimer = await _createRegulatoryMessageAction.ExecuteGuarded();
        Disclaimer = disclaimer;
    }

    private async Task DisplayLogoutDueToInactivityAlert()
    {
        if (_inactivityAlertHasBeenDisplayed || _logOutMode != LogOutMode.DueToInactivity)
        {
            return;
        }

        _inactivityAlertHasBeenDisplayed = true;
        // Built and shown through the main-thread dispatcher, and ViewResume waits for the dialog
        // task before its other steps.
        await _mainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(async () =>
        {
            var sessionTimeoutAlert = DialogBuilder.Builder
                .AddTitle(LocalizationProvider["SessionTimeoutTitle"])
                .AddMessage(LocalizationProvider["SessionTimeoutMessage"])
                .AddFirstButton(LocalizationProvider["Ok"]);
            await _dialogService.ShowDialog(sessionTimeoutAlert.Create());
        });
    }
}
