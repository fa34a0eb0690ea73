/*
 * A titled group of menu items, backed by an observable collection. The title is resolved through
 * LocalizationProvider when the object is constructed and does not change afterwards. IsEmpty
 * marks a section whose header is hidden; it does not mean that MenuItems has no entries.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Common.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu
{
    public class MenuSectionPO : POBase, IMenuSectionPO
    {
        /// <summary>
        /// A shared instance, so every caller that uses Empty gets the same object and the same
        /// collection.
        /// </summary>
        public static readonly IMenuSectionPO Empty = new MenuSectionPO();
        
        public MenuSectionPO(ICiObservableCollection<IMenuItemPOBase> menuItem, string sectionTitleKey, bool shouldTranslateTitleKey = true)
        {
            MenuItems = menuItem;
            // When shouldTranslateTitleKey is false, the key itself is shown as the title. IsEmpty
            // stays false here.
            SectionTitle = shouldTranslateTitleKey ? LocalizationProvider[sectionTitleKey] : sectionTitleKey;
        }
        
        public MenuSectionPO(ICiObservableCollection<IMenuItemPOBase> menuItem, MenuSectionType sectionType, bool shouldShowHeader = true)
        {
            MenuItems = menuItem;
            // The enum member's name is used as the translation key.
            SectionTitle = LocalizationProvider[sectionType.ToString()];
            // A section with items can still be IsEmpty when its header is turned off.
            IsEmpty = !shouldShowHeader;
        }

        #region Constructor to create empty menu sections

        private MenuSectionPO()
        {
            MenuItems = new CiObservableCollection<IMenuItemPOBase>();
            SectionTitle = string.Empty;
            IsEmpty = true;
        }

        #endregion

        public ICiObservableCollection<IMenuItemPOBase> MenuItems { get; }

        public string? SectionTitle { get; }

        /// <summary>
        /// Exposes the same collection as MenuItems, typed as a plain sequence.
        /// </summary>
        public IEnumerable<IMenuItemPOBase> Items => MenuItems;

        public bool IsEmpty { get; }
    }
}
