using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Account
{
    /// <summary>
    /// What callers of HandleAccountRestrictionsAction use of it.
    /// </summary>
    public interface IHandleAccountRestrictionsAction : IGuardedAction
    {
    }
}
