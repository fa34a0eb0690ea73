/*
 * Declares the base menu item presentation object with read-only Text.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;

public interface IMenuItemPOBase : IPOBase
{
    string Text { get; }
}
