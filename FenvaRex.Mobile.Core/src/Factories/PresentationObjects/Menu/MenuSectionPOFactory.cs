/*
 * Builds a menu section holding exactly one item in a new observable collection, with the given
 * title used as it is rather than translated.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Menu
{
    public class MenuSectionPOFactory : IMenuSectionPOFactory
    {
        /// <summary>
        /// Each call makes its own one-item collection around the given child.
        /// </summary>
        public IMenuSectionPO CreateSingleChild(string title, IMenuItemPOBase child) =>
            new MenuSectionPO(new CiObservableCollection<IMenuItemPOBase> { child }, title, shouldTranslateTitleKey: false);
    }
}
