using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces
{
    /// <summary>
    /// What callers of AddChasingReturnsMenuItemAction use of it.
    /// </summary>
    public interface IAddChasingReturnsMenuItemAction : IGuardedResultAction<IMenuItemPO>
    {
    }
}
