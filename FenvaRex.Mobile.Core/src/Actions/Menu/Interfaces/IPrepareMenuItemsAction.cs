using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Menu.Interfaces
{
    /// <summary>
    /// What callers of PrepareMenuItemsAction use of it.
    /// </summary>
    public interface IPrepareMenuItemsAction : IGuardedDataContextAction<IMenuViewModel>
    {
    }
}
