using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Menu.Interfaces
{
    public interface IMenuSectionPOFactory
    {
        /// <summary>
        /// A section of one row under the given title (shown as it is, not looked up).
        /// </summary>
        IMenuSectionPO CreateSingleChild(string title, IMenuItemPOBase child);
    }
}
