/*
 * Reports and runs biometric sign-in on Android through AndroidX BiometricManager and
 * BiometricPrompt, exposed through both the app's fingerprint interface and the plugin's
 * IFingerprint. GetAvailabilityAsync checks the OS level and permissions, then maps the manager's
 * verdict for strong biometrics onto FingerprintAvailability. IsAvailableAsync and
 * GetAuthenticationTypeAsync build on that result. AuthenticateAsync needs the current activity to
 * be a FragmentActivity; it shows the prompt on a single-thread executor and waits for the
 * handler's task, with a cancellation token able to dismiss the dialog.
 */
using AndroidX.Biometric;
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Java.Util.Concurrent;
using Microsoft.Maui.ApplicationModel;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;

namespace FenvaRex.Mobile.Droid.Services
{
    public class FingerprintWrapper : IFingerprintWrapper, IFingerprint
    {
        private readonly IFingerprint _fingerprint;
        /// <summary>
        /// Built from the application context when the wrapper is constructed, so it does not
        /// depend on which activity is current.
        /// </summary>
        private readonly BiometricManager _manager = BiometricManager.From(Android.App.Application.Context);

        public FingerprintWrapper(IFingerprint fingerprint) => _fingerprint = fingerprint;

        public Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false)
        {
            // API level M and below are treated as having no usable API; M itself is included
            // because the comparison is "<=".
            if (Android.OS.Build.VERSION.SdkInt <= Android.OS.BuildVersionCodes.M)
                return Task.FromResult(FingerprintAvailability.NoApi);

            // Levels above M up to P need the fingerprint permission; on P itself this check and
            // the biometric check below both run.
            if (Android.OS.Build.VERSION.SdkInt <= Android.OS.BuildVersionCodes.P)
            {
                if (Android.App.Application.Context.CheckCallingOrSelfPermission(Android.Manifest.Permission.UseFingerprint) != Android.Content.PM.Permission.Granted)
                    return Task.FromResult(FingerprintAvailability.NoPermission);
            }

            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.P)
            {
                if (Android.App.Application.Context.CheckCallingOrSelfPermission(Android.Manifest.Permission.UseBiometric) != Android.Content.PM.Permission.Granted)
                    return Task.FromResult(FingerprintAvailability.NoPermission);
            }

            // The flags are always BiometricStrong, so only strong biometrics are asked about.
            int flags = GetAllowedAuthenticators();
            int resultCode = _manager.CanAuthenticate(flags);
            FingerprintAvailability result;

            // The manager's codes collapse onto the plugin enum: a missing sensor is NoSensor, an
            // empty enrollment is NoFingerprint, success is Available, and unavailable hardware or
            // any other code is Denied.
            switch (resultCode)
            {
                case BiometricManager.BiometricErrorNoHardware:
                    result = FingerprintAvailability.NoSensor;
                    break;
                case BiometricManager.BiometricErrorHwUnavailable:
                    result = FingerprintAvailability.Denied;
                    break;
                case BiometricManager.BiometricErrorNoneEnrolled:
                    result = FingerprintAvailability.NoFingerprint;
                    break;
                case BiometricManager.BiometricSuccess:
                    result = FingerprintAvailability.Available;
                    break;
                default:
                    result = FingerprintAvailability.Denied;
                    break;
            }

            // The mapped result is returned as-is when biometrics are usable or when only strong
            // biometrics are allowed.
            if (result == FingerprintAvailability.Available || flags == BiometricManager.Authenticators.BiometricStrong)
                return Task.FromResult(result);

            try
            {
                // Otherwise a secure lock screen counts as available; a missing service or any
                // exception yields Unknown.
                var keyguardManager = Android.App.Application.Context.GetSystemService(Android.Content.Context.KeyguardService) as Android.App.KeyguardManager;

                if (keyguardManager == null)
                    return Task.FromResult(FingerprintAvailability.Unknown);

                return Task.FromResult(keyguardManager.IsDeviceSecure
                    ? FingerprintAvailability.Available
                    : FingerprintAvailability.Unknown);
            }
            catch
            {
                return Task.FromResult(FingerprintAvailability.Unknown);
            }
        }

        public async Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
        {
            var availability = await GetAvailabilityAsync(allowAlternativeAuthentication);
            return availability == FingerprintAvailability.Available;
        }

        public async Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
        {
            // This check sits outside the try, so a wrong activity type reaches the caller as an
            // exception instead of an UnknownError result.
            if (Platform.CurrentActivity is not FragmentActivity fragmentActivity)
            {
                throw new InvalidOperationException(
                    $"Expected current activity to be '{typeof(FragmentActivity).FullName}' but " +
                    $"was '{Platform.CurrentActivity?.GetType().FullName}'. " +
                    $"You need to use AndroidX. Have you installed Xamarin.AndroidX.Migration in your Android App project!?");
            }

            try
            {
                // A blank cancel title falls back to the system's "Cancel" string; the negative
                // button needs text because device credentials are not among the allowed
                // authenticators.
                string cancelText = string.IsNullOrWhiteSpace(authRequestConfig.CancelTitle) ? Android.App.Application.Context.GetString(Android.Resource.String.Cancel) : authRequestConfig.CancelTitle;

                // The handler receives the prompt callbacks and completes the task awaited below.
                var handler = new AuthenticationHandler();
                BiometricPrompt.PromptInfo promptInfo = new BiometricPrompt.PromptInfo.Builder()
                    .SetTitle(authRequestConfig.Title)
                    .SetConfirmationRequired(authRequestConfig.ConfirmationRequired)
                    .SetDescription(authRequestConfig.Reason)
                    .SetAllowedAuthenticators(GetAllowedAuthenticators())
                    .SetNegativeButtonText(cancelText)
                    .Build();

                // Prompt callbacks run on this dedicated thread, which is shut down in the finally
                // once the result arrives or an error is thrown.
                IExecutorService executor = Executors.NewSingleThreadExecutor();

                if (executor == null)
                {
                    return new FingerprintAuthenticationResult
                    {
                        Status = FingerprintAuthenticationResultStatus.UnknownError,
                        ErrorMessage = "Failed to create executor."
                    };
                }

                try
                {
                    using (var dialog = new BiometricPrompt(fragmentActivity, executor, handler))
                    {
                        // Cancelling the token dismisses the prompt; the registration is disposed
                        // when this block exits, so later cancellation does nothing.
                        await using var registration = cancellationToken.Register(() =>
                        {
                            dialog.CancelAuthentication();
                        }).ConfigureAwait(false);
                        dialog.Authenticate(promptInfo);

                        // Resumes on the captured context so the caller continues where it
                        // awaited.
                        return await handler.GetTask().ConfigureAwait(true);
                    }
                }
                finally
                {
                    executor.Shutdown();
                }

            }
            catch (Exception ex)
            {
                // Any failure while building or showing the prompt becomes an UnknownError result
                // carrying the exception message.
                return new FingerprintAuthenticationResult
                {
                    Status = FingerprintAuthenticationResultStatus.UnknownError,
                    ErrorMessage = ex.Message
                };
            }
        }

        public async Task<AuthenticationType> GetAuthenticationTypeAsync()
        {
            var result = await GetAvailabilityAsync();

            // NoPermission and NoFingerprint still report Fingerprint, so callers can tell a
            // present but unusable sensor from none at all.
            if (result == FingerprintAvailability.Available || result == FingerprintAvailability.NoPermission || result == FingerprintAvailability.NoFingerprint)
                return AuthenticationType.Fingerprint;

            return AuthenticationType.None;
        }

        private static int GetAllowedAuthenticators() => BiometricManager.Authenticators.BiometricStrong;
    }
}
