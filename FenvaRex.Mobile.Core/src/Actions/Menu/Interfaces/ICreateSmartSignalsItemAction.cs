using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Menu.Interfaces
{
    /// <summary>
    /// What callers of CreateSmartSignalsItemAction use of it.
    /// </summary>
    public interface ICreateSmartSignalsItemAction : IGuardedResultAction<IMenuItemPO>
    {
    }
}
