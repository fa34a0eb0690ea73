using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Runs the steps that follow a successful log-in.
    /// </summary>
    public interface IOnSuccessfulLogInAction : IGuardedAction<LogInActionParameters>
    {
    }
}
