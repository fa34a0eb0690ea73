using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces
{
    /// <summary>
    /// What callers of RefreshClientPreferencesAction use of it.
    /// </summary>
    public interface IRefreshClientPreferencesAction : IGuardedAction
    {
    }
}
