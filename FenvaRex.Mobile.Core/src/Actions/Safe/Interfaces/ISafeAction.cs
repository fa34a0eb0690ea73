using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Safe.Interfaces
{
    /// <summary>
    /// What callers of SafeAction use of it.
    /// </summary>
    public interface ISafeAction : IGuardedAction<Action>
    {
    }
}
