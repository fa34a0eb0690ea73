/*
 * Builds the menu header from three injected menu items, giving each its localized text and its
 * tag in the constructor and exposing them read-only alongside the header's own text.
 */
using FenvaRex.Mobile.Core.Localization.Keys;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using static FenvaRex.Mobile.Core.Constants.MenuItemTags;
using static FenvaRex.Mobile.Core.Localization.Keys.AppStrings;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu
{
    public class MenuHeaderPO : POBase, IMenuHeaderPO
    {
        private readonly IMenuItemPO _inboxMenuItem;
        private readonly IMenuItemPO _supportMenuItem;
        private readonly IMenuItemPO _settingsMenuItem;
        private readonly string _text;

        public MenuHeaderPO(IMenuItemPO inboxMenuItem, IMenuItemPO supportMenuItem, IMenuItemPO settingsMenuItem)
        {
            _inboxMenuItem = inboxMenuItem;
            _supportMenuItem = supportMenuItem;
            _settingsMenuItem = settingsMenuItem;
            
            // The passed items are changed in place, so the caller's instances carry these texts
            // and tags afterwards.
            _inboxMenuItem.Text = LocalizationProvider[Inbox];
            _inboxMenuItem.Tag = TagInbox;

            // Looked up once at construction; since _text is readonly, the header text is not
            // refreshed later.
            _text = LocalizationProvider[AppStrings.Menu];

            _supportMenuItem.Text = LocalizationProvider[Help];
            _supportMenuItem.Tag = TagSupport;

            _settingsMenuItem.Text = LocalizationProvider[SettingsTitle];
            _settingsMenuItem.Tag = TagSettings;
        }

        public IMenuItemPO InboxMenuItem => _inboxMenuItem;

        public IMenuItemPO SupportMenuItem => _supportMenuItem;

        public IMenuItemPO SettingsMenuItem => _settingsMenuItem;

        public string Text => _text;
    }
}
