/*
 * Declares a menu item with an on/off state, a description and a command that takes a bool.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;

using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

public interface IMenuSwitchItemPO : IMenuItemPOBase
{
    IMvxCommand<bool> SwitchOnChangedCommand { get; }

    bool IsOn { get; set; }

    string Description { get; set; }
}
