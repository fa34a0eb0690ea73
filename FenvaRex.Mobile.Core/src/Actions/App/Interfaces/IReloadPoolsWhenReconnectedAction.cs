using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.App.Interfaces
{
    /// <summary>
    /// Reloads the data pools once the connection is back.
    /// </summary>
    public interface IReloadPoolsWhenReconnectedAction : IGuardedAction
    {
    }
}
