using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Safe.Interfaces
{
    /// <summary>
    /// What callers of SafeTask use of it.
    /// </summary>
    public interface ISafeTask : IGuardedAction<Func<Task>>
    {
    }
}
