/*
 * Logs in with biometrics. It asks the biometric service to authenticate if biometrics are
 * enabled. On success it reads the stored username and password from secure storage and runs the
 * log-in action with them. The biometric state is returned in every case, so callers can react to
 * a failed or disabled check, and the log-in's own outcome is not reflected in it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Enums.Biometric;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    /// <summary>
    /// Takes no parameter; its result is the biometric state.
    /// </summary>
    public class LogInViaBiometricAuthenticationAction : GuardedResultAction<BiometricAuthenticationState>, ILogInViaBiometricAuthenticationAction
    {
        private readonly IBiometricAuthenticationService _biometricAuthenticationService;
        private readonly ILogInAction _logInAction;
        /// <summary>
        /// Unlike the other dependencies, this one is stored without a null check.
        /// </summary>
        private readonly SOLRIRO.Shared.Abstractions.Storage.Secure.ISecureStorage _secureStorage;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LogInViaBiometricAuthenticationAction(ILogInAction logInAction,
                                                     IBiometricAuthenticationService biometricAuthenticationService,
                                                     SOLRIRO.Shared.Abstractions.Storage.Secure.ISecureStorage secureStorage)
        {
            _secureStorage = secureStorage;
            _logInAction = logInAction ?? throw new ArgumentNullException(nameof(logInAction));
            _biometricAuthenticationService = biometricAuthenticationService ?? throw new ArgumentNullException(nameof(biometricAuthenticationService));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
            if (actionSource != ActionSource.UILogin) return;
            // Only the UI login source disables the UI, as in the password log-in.
            UiDisabled = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            base.OnInvocationOriginAttached(invocationOrigin);
        }

        /// <summary>
        /// A recognised finger logs in with the credentials the last log-in saved.
        /// </summary>
        protected override async Task<BiometricAuthenticationState> Execute(CancellationToken cancellationToken = default)
        {
            // Any state other than Success skips the log-in and is returned unchanged.
            var state = await _biometricAuthenticationService.AuthenticateIfEnabled();
            // The username and the password are read one after the other before the log-in runs,
            // and are passed as a user log-in.
            if (state == BiometricAuthenticationState.Success)
                await _logInAction.ExecuteGuarded(Parameters.LogInActionParameters.User(await _secureStorage.GetValueAsync<string>(Storage.SecureSettings.Keys.Username),
                    await _secureStorage.GetValueAsync<string>(Storage.SecureSettings.Keys.Password)), cancellationToken);
            return state;
        }
    }
}
