using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Saves the credentials of a log-in and clears the settings of another user.
    /// </summary>
    public interface ISaveCredentialsAndClearSettingsIfNeededAction : IGuardedAction<LogInActionParameters>
    {
    }
}
