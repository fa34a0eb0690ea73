using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces
{
    /// <summary>
    /// What callers of AddTradingCentralResearchAction use of it.
    /// </summary>
    public interface IAddTradingCentralResearchAction : IGuardedResultAction<IReadOnlyList<IMenuItemPO>>
    {
    }
}
