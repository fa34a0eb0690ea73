/*
 * Runs biometric checks through the fingerprint plugin and keeps the user's biometric-login flag
 * in the user repository in step with the result. GetDeviceStatus shows the device's
 * authentication prompt with a one-minute timeout and turns its result or exception into a
 * BiometricAuthenticationState. CheckConfiguration wraps that prompt in KPI tracing and, for
 * states where biometrics cannot work, starts the DisableBiometricAuthentication dialog. That
 * dialog can call CheckConfiguration again when the user answers yes, so the two methods can loop
 * through repeated prompts and dialogs. Every alert is built from localization keys through the
 * dialog service.
 */
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.Enums.Biometric;
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.Platforms;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Plugin.Fingerprint.Abstractions;

namespace FenvaRex.Mobile.Core.Services
{
    public class BiometricAuthenticationService : IBiometricAuthenticationService
    {
        private readonly IFingerprint _biometric;
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IUserRepository _userRepository;
        private readonly IPerformanceKPIService _performanceKpiService;
        private readonly IConfigService _configService;
        private readonly ITaskFactory _taskFactory;
        /// <summary>
        /// Pause between the yes/no dialog closing and acting on the answer, so a following prompt
        /// or alert does not appear while the dialog is still animating away; only the internal
        /// setter below changes it.
        /// </summary>
        private TimeSpan _delayForDialogToDisappear = TimeSpan.FromMilliseconds(300);

        public BiometricAuthenticationService(IFingerprint biometric,
                                              IDialogService dialogService,
                                              ILocalizationProvider localizationProvider,
                                              IUserRepository userRepository,
                                              IPerformanceKPIService performanceKpiService,
                                              IConfigService configService,
                                              ITaskFactory taskFactory)
        {
            _biometric = biometric;
            _dialogService = dialogService;
            _userRepository = userRepository;
            _localizationProvider = localizationProvider;
            _performanceKpiService = performanceKpiService;
            _configService = configService;
            _taskFactory = taskFactory;
        }

        /// <summary>
        /// Reports only whether the plugin finds biometric hardware available; the user's enabled
        /// flag is not looked at here.
        /// </summary>
        public async Task<bool> IsBiometricAuthenticationSupported() => await _biometric.IsAvailableAsync();

        /// <summary>
        /// Waits synchronously for the async check on every read, and nothing is cached.
        /// </summary>
        public bool IsSupported => IsBiometricAuthenticationSupported().GetAwaiter().GetResult();

        /// <summary>
        /// NotAvailable without a reader, NotSupported while biometric login is off, else the
        /// device's authentication result.
        /// </summary>
        public async Task<BiometricAuthenticationState> AuthenticateIfEnabled()
        {
            // The hardware check comes first, so a device without a reader reports NotAvailable
            // even when the flag is set; the prompt only runs when both checks pass.
            if (!await IsBiometricAuthenticationSupported()) return BiometricAuthenticationState.NotAvailable;
            if (!_userRepository.BiometricEnabled) return BiometricAuthenticationState.NotSupported;
            return await GetDeviceStatus();
        }

        public async Task TryEnableBiometricAuthentication()
        {
            // Because the && short-circuits, the email is only checked after CheckConfiguration
            // has run, and CheckConfiguration may already have shown a prompt and dialogs.
            if (await CheckConfiguration() == BiometricAuthenticationState.Success && _userRepository.Email != string.Empty)
                _userRepository.BiometricEnabled = true;
        }

        internal TimeSpan DelayForDialogToDisappear
        {
            set => _delayForDialogToDisappear = value;
        }

        public async Task<BiometricAuthenticationState> CheckConfiguration()
        {
            // The traced span includes the time the user spends on the prompt, because
            // GetDeviceStatus waits for the authentication to finish.
            _performanceKpiService.TraceStartTouchIdAvailabilityCheck();

            var result = await GetDeviceStatus();
            _performanceKpiService.TraceStopTouchIdAvailabilityCheck();

            switch (result)
            {
                case BiometricAuthenticationState.LowAndroidVersion:
                    // The alert is awaited before the disable dialog starts, so the two dialogs
                    // appear one after the other rather than together.
                    await ShowAlert(LocalizableStringsKeys.UpdateVersionForIDMessageKey);
                    DisableBiometricAuthentication();
                    return BiometricAuthenticationState.LowAndroidVersion;

                // These three states keep the flag as it is here and hand the decision to the user
                // through the disable dialog.
                case BiometricAuthenticationState.NotSupported:
                case BiometricAuthenticationState.NotAvailable:
                case BiometricAuthenticationState.NoDeviceSecurity:
                    DisableBiometricAuthentication();
                    return result;

                case BiometricAuthenticationState.TouchChange:
                    ResetBiometricAuthentication();
                    return result;
            }

            // Success, Failed, Cancelled and TooManyAttempts reach this point with no side
            // effects.
            return result;
        }

        /// <summary>
        /// Because the method is async void, callers such as CheckConfiguration return before the
        /// dialog is answered, and they cannot observe any exception thrown inside it.
        /// </summary>
        public async void DisableBiometricAuthentication()
        {
            var touchIdSwitch = await _dialogService.ShowDialog(DialogBuilder.Builder.AddTitle(_localizationProvider[LocalizableStringsKeys.BiometricActionTitleKey])
                .AddMessage(_localizationProvider[LocalizableStringsKeys.AppIdHasBeenDisabled]).AddFirstButton(_localizationProvider["Yes"]).AddSecondButton(_localizationProvider["No"]).Create());

            await Task.Delay(_delayForDialogToDisappear);

            // A null dialog result matches neither branch, so the flag is left unchanged.
            if (touchIdSwitch?.Option == DialogOption.First)
            {
                // The prompt runs again. If it returns NotSupported, NotAvailable or
                // NoDeviceSecurity, CheckConfiguration opens this dialog once more. The cycle
                // repeats while the user keeps answering yes and the device keeps failing.
                var biometricAvailability = await CheckConfiguration();

                switch (biometricAvailability)
                {
                    case BiometricAuthenticationState.Failed:
                    case BiometricAuthenticationState.Fallback:
                        await ShowAlert(LocalizableStringsKeys.BiometricActionUnsuccessfulKey);
                        return;

                    case BiometricAuthenticationState.Success:
                        // The success alert is shown even when the flag cannot be set for lack of
                        // an email.
                        if (_userRepository.Email != string.Empty)
                        {
                            _userRepository.BiometricEnabled = true;
                        }

                        await ShowAlert(LocalizableStringsKeys.BiometricActionSuccessfulKey);
                        return;
                }

                // Cancelled, TooManyAttempts and the states CheckConfiguration has already acted
                // on end silently here.
                return;
            }

            if (touchIdSwitch?.Option == DialogOption.Second)
            {
                // Choosing no turns biometric login off, and the alert confirms it.
                _userRepository.BiometricEnabled = false;

                await ShowAlert(LocalizableStringsKeys.AppIdHasBeenDisabled);
            }
        }

        /// <summary>
        /// Clears the flag, so a new biometric enrolment is asked for again.
        /// </summary>
        private void ResetBiometricAuthentication()
        {
            // The flag is cleared before the dialog opens, so it stays false unless the user
            // answers yes and the check that follows succeeds.
            _userRepository.BiometricEnabled = false;
            DisableBiometricAuthentication();
        }

        private async Task<BiometricAuthenticationState> GetDeviceStatus()
        {
            var isCancelled = false;

            try
            {
                using CancellationTokenSource cts = new CancellationTokenSource();
                // When the minute passes, the plugin call is cancelled through the token, and the
                // catch block below sees it as an exception.
                cts.CancelAfter(TimeSpan.FromMinutes(1));

                var result = await _biometric.AuthenticateAsync(new AuthenticationRequestConfiguration(
                string.Empty, string.Empty), cts.Token);

                // A Failed status is reported as NotSupported rather than as a failed attempt; too many attempts as such.
                if (result.AuthenticationResult == FingerprintAuthenticationResultStatus.Failed)
                {
                    return BiometricAuthenticationState.NotSupported;
                }
                // TooManyAttempts passes through as its own state rather than being folded into
                // Failed.
                if (result.AuthenticationResult == FingerprintAuthenticationResultStatus.TooManyAttempts)
                {
                    return BiometricAuthenticationState.TooManyAttempts;
                }
                // Any other status ends up as Success only when the plugin reports Authenticated;
                // otherwise it is Failed.
                return result.Authenticated ? BiometricAuthenticationState.Success : BiometricAuthenticationState.Failed;
            }
            catch (Exception e)
            {
                // A user cancel is recognised only from the exception message and the platform.
                // Android needs an exact "Cancel" or "System cancel"; iOS needs a message
                // containing "unspecified error" or "user cancel". For example, "user cancel" on
                // Android does not match, so the call returns NotSupported.
                isCancelled = ((e.Message.Equals("Cancel") || e.Message.Equals("System cancel")) &&
                               Services.Base.Device.GetPlatform() == Platform.Android) ||
                              ((e.Message.Contains("unspecified error") || e.Message.Contains("user cancel")) &&
                               Services.Base.Device.GetPlatform() == Platform.iOS);
            }

            if (isCancelled)
            {
                return BiometricAuthenticationState.Cancelled;
            }

            // Every exception not recognised as a cancel, including one raised by the timeout
            // unless its message matches, is reported as NotSupported.
            return BiometricAuthenticationState.NotSupported;
        }

        /// <summary>
        /// Reads task.Result, which waits if the task has not finished. TooManyAttempts and
        /// FallbackRequested both map to Fallback. Failed shows a try-again alert before it
        /// returns.
        /// </summary>
        private async Task<BiometricAuthenticationState> ValidationResult(Task<FingerprintAuthenticationResultStatus> task)
        {
            switch (task.Result)
            {
                case FingerprintAuthenticationResultStatus.Canceled:
                    return BiometricAuthenticationState.Cancelled;
                case FingerprintAuthenticationResultStatus.TooManyAttempts:
                case FingerprintAuthenticationResultStatus.FallbackRequested:
                    return BiometricAuthenticationState.Fallback;
                case FingerprintAuthenticationResultStatus.Failed:
                    await ShowAlert(LocalizableStringsKeys.BiometricTryAgainKey);
                    return BiometricAuthenticationState.Failed;
                default:
                    return BiometricAuthenticationState.NotSupported;
            }
        }

        /// <summary>
        /// The message argument is a localization key, not display text; the alert has a single Ok
        /// button, and the method awaits the dialog service's task.
        /// </summary>
        private async Task ShowAlert(string message)
        {
            await _dialogService.ShowDialog(DialogBuilder.Builder.AddTitle(_localizationProvider[LocalizableStringsKeys.BiometricActionTitleKey])
                .AddMessage(_localizationProvider[message]).AddFirstButton(_localizationProvider["Ok"]).Create());
        }
    }
}
