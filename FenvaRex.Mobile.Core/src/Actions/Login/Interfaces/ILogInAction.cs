using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Logs the user in: authenticates, then hands on to the steps after a successful log-in.
    /// </summary>
    public interface ILogInAction : IGuardedAction<LogInActionParameters>
    {
    }
}
