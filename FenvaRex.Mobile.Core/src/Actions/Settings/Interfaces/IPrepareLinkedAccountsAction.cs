using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Actions.Settings.Interfaces
{
    /// <summary>
    /// What callers of PrepareLinkedAccountsAction use of it.
    /// </summary>
    public interface IPrepareLinkedAccountsAction : IGuardedResultAction<IEnumerable<ILinkedAccountPO>>
    {
    }
}
