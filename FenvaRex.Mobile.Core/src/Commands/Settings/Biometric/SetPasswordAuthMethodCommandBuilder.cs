/*
 * Applies the password sign-in menu switch as the inverse of the biometric one. With password on,
 * biometric authentication is disabled; with it off, enabling biometric authentication is
 * attempted.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.Biometric
{
    public class SetPasswordAuthMethodCommandBuilder : AsyncGuardedDataContextCommandBuilder<IMenuSwitchItemPO>, ISetPasswordAuthMethodCommandBuilder
    {
        private readonly IBiometricAuthenticationService _biometricAuthenticationService;
        
        public SetPasswordAuthMethodCommandBuilder(IBiometricAuthenticationService biometricAuthenticationService)
        {
            _biometricAuthenticationService = biometricAuthenticationService;
        }
    

        /// <summary>
        /// Password sign-in switched on turns biometric sign-in off; switched off, biometric sign-in
        /// is tried again.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // Uses the same service calls as SetBiometricAuthMethodCommandBuilder with the
            // branches swapped, so the two switches drive one biometric state from opposite sides.
            if (DataContext.IsOn)
            {
                _biometricAuthenticationService.DisableBiometricAuthentication();
                return Task.CompletedTask;
            }

            // The returned task lets the caller await the enabling attempt.
            return _biometricAuthenticationService.TryEnableBiometricAuthentication();
        }
}
}
