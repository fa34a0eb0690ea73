/*
 * Declares a menu section that holds an observable collection of menu items and reports whether it
 * is empty.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

public interface IMenuSectionPO : ISectionPO
{
    ICiObservableCollection<IMenuItemPOBase> MenuItems { get; }

    bool IsEmpty { get; }
}
