using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Other.Interfaces
{
    /// <summary>
    /// What callers of ExtendedMenuItemsFactory use of it.
    /// </summary>
    public interface IExtendedMenuItemsFactory
    {
        Task<IReadOnlyList<IMenuItemPO>> GetMultipleItems(MenuMultipleItemsType menuMultipleItemsType);
    }
}
