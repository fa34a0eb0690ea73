/*
 * Menu header item exposing optional inbox, support and settings menu items, any of which may be
 * null.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

public interface IMenuHeaderPO : IMenuItemPOBase
{
    IMenuItemPO? InboxMenuItem { get; }
    IMenuItemPO? SupportMenuItem { get; }
    IMenuItemPO? SettingsMenuItem { get; }
}
