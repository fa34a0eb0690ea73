/*
 * Applies the biometric sign-in menu switch: when it is on, the biometric service is asked to
 * enable biometric authentication, otherwise to disable it.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.Biometric
{
    public class SetBiometricAuthMethodCommandBuilder : AsyncGuardedDataContextCommandBuilder<IMenuSwitchItemPO>, ISetBiometricAuthMethodCommandBuilder
    {
        private readonly IBiometricAuthenticationService _biometricAuthenticationService;

        public SetBiometricAuthMethodCommandBuilder(IBiometricAuthenticationService biometricAuthenticationService)
        {
            _biometricAuthenticationService = biometricAuthenticationService;
        }
    

        /// <summary>
        /// Turns biometric sign-in on or off as the switch now stands.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // IsOn is read when the command runs, so it gives the switch's state at that moment.
            if (DataContext.IsOn)
            {
                // The try task is returned rather than awaited here, so the caller waits for the
                // enabling attempt to finish; disabling below is a plain call.
                return _biometricAuthenticationService.TryEnableBiometricAuthentication();
            }

            _biometricAuthenticationService.DisableBiometricAuthentication();
            return Task.CompletedTask;
        }
}
}
