using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Actions.Logout.Interfaces
{
    /// <summary>
    /// Logs the user out for the given reason.
    /// </summary>
    public interface ILogOutAction : IGuardedAction<LogOutMode>
    {
    }
}
