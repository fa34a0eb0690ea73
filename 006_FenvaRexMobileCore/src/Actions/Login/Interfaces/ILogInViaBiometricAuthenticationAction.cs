using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Logs in with the credentials unlocked by biometric authentication.
    /// </summary>
    public interface ILogInViaBiometricAuthenticationAction : IGuardedAction
    {
    }
}
