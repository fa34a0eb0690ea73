/*
 * The menu tab screen. The attribute registers it as a tab with the "Account" icon for
 * MenuViewModel. It overrides only BeforeBinding, which just defers to MenuViewControllerBase.
 */
using FenvaRex.Mobile.Core.ViewModels.Menu;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;

namespace FenvaRex.Mobile.iOS.ViewControllers.App
{
    [MvxTabPresentation(TabName = "MenuTitle",
        TabIconName = "Account",
        TabSelectedIconName = "Account",
        ViewModelType = typeof(MenuViewModel),
        TabAccessibilityIdentifier = "BottomTabMenu")]
    public class MenuViewController : MenuViewControllerBase<MenuViewModel>
    {
        #region Methods

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

        }

        #endregion
    }
}
