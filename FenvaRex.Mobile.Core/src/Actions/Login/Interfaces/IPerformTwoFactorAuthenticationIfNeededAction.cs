using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Shows the second-factor step when the log-in asks for it; true when the user cancels it.
    /// </summary>
    public interface IPerformTwoFactorAuthenticationIfNeededAction : IGuardedResultAction<IAuthenticationDetails, bool>
    {
    }
}
