/*
 * Registers the MetaTrader menu as a bottom tab showing the Account icon, with all behaviour
 * inherited from MenuViewControllerBase.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Controls;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.iOS.ViewControllers.App;
using Foundation;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.News
{
    /// <summary>
    /// nameof makes the tab name the text "MenuTitle", not the constant's value.
    /// </summary>
    [MvxTabPresentation(ViewModelType = typeof(MenuMetaTraderViewModel), TabName = nameof(StringConstants.MenuTitle), TabIconName = "Account", TabSelectedIconName = "Account", TabAccessibilityIdentifier = "BottomTabMenuMetaTrader")]
    public class MenuMetaTraderViewController : MenuViewControllerBase<MenuMetaTraderViewModel>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MenuMetaTraderViewController()
        {
        }
    }
}
