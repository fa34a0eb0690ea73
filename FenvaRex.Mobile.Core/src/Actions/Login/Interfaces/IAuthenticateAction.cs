using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Authenticates the user (with a second factor when asked for); tells whether it succeeded.
    /// </summary>
    public interface IAuthenticateAction : IGuardedResultAction<LogInActionParameters, bool>
    {
    }
}
