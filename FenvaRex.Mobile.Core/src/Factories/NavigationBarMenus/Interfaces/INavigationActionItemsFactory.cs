/*
 * Declares a factory that builds navigation bar actions, either populated or empty, and lets a
 * command be attached for each action item type.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Common;

using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Factories.NavigationBarMenus.Interfaces;

public interface INavigationActionItemsFactory
{
    void AttachCommandFor(NavigationActionItemType navigationActionItemType, IMvxCommand command);

    NavigationBarActions Create();
    NavigationBarActions CreateEmpty();
}
