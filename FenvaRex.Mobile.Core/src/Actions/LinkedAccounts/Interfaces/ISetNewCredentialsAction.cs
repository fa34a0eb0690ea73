using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces
{
    /// <summary>
    /// What callers of SetNewCredentialsAction use of it.
    /// </summary>
    public interface ISetNewCredentialsAction : IGuardedAction<ILinkedAccountPO>
    {
    }
}
