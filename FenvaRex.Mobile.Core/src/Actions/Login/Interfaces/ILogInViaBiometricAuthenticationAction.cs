using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Enums.Biometric;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Logs in with the credentials unlocked by biometric authentication.
    /// </summary>
    public interface ILogInViaBiometricAuthenticationAction : IGuardedResultAction<BiometricAuthenticationState>
    {
    }
}
