using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Logout.Interfaces
{
    /// <summary>
    /// Clears what the logged-out session left behind.
    /// </summary>
    public interface IOnLogOutAction : IGuardedAction
    {
    }
}
