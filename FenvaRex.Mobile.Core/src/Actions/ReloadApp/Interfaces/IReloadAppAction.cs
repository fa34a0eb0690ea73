using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ReloadApp.Interfaces
{
    /// <summary>
    /// What callers of ReloadAppAction use of it.
    /// </summary>
    public interface IReloadAppAction : IGuardedAction
    {
    }
}
