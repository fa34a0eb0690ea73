/*
 * Catch-all for exceptions of any type from the log-in chain: version validation, authentication,
 * log-in, biometric log-in, two-factor and notification-preference setup. Handle logs the
 * exception as a warning, starts an error dialog without waiting for it, and marks handling
 * finished. It does all this synchronously and returns Task.CompletedTask.
 */
using FenvaRex.Mobile.Core.Actions.Interfaces.Login;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using NLog;
using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Login
{
    [ExceptionHandlerFor(
        1,
        typeof(IApplicationVersionValidationAction),
        typeof(IAuthenticateAction),
        typeof(ILogInAction),
        typeof(ILogInViaBiometricAuthenticationAction),
        typeof(IPerformTwoFactorAuthenticationIfNeededAction),
        typeof(ISetUpUserNotificationPreferencesAction))]
    public class LoginFailedExceptionHandler : ExceptionHandler<Exception>
    {
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;

        /// <summary>
        /// NLog logger named after this class, shared by every instance; Handle uses it to log at
        /// warning level.
        /// </summary>
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoginFailedExceptionHandler(
            IDialogService dialogService,
            ILocalizationProvider localizationProvider)
        {
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// The log-in failed: the user is told, and no other handler takes the failure.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<Exception> exceptionHandlingAction)
        {
            AnotarLogger.Warn(exceptionHandlingAction.Exception);
            ShowErrorDialog();
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowErrorDialog()
        {
            // The dialog task is discarded, so Handle returns at once and does not observe an
            // exception from that task. The title and body come from the ErrorHasOccurred and
            // ApiErrorMessage keys.
            _ = _dialogService.ShowErrorDialog(_localizationProvider["ErrorHasOccurred"], _localizationProvider["ApiErrorMessage"]);
        }
    }
}
