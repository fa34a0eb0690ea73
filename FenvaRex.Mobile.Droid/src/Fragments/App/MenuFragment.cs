/*
 * Concrete menu tab for MenuViewModel, presented as a cacheable tab of ShellViewModel and tagged
 * with its class name. It only sets the screen name and the color key for the menu icon.
 */
using Android.Runtime;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Droid.Attributes.Presentation;

namespace FenvaRex.Mobile.Droid.Fragments.App
{
    [CiTabPresentation(typeof(ShellViewModel), isCacheableFragment: true, tag: nameof(MenuFragment))]
    [Register("fenvarex.mobile.droid.fragments.MenuFragment")]
    public class MenuFragment : MenuFragmentBase<MenuViewModel>
    {
        public override string ScreenName => "Menu";

        protected override string MenuIconColor => "cfoMoreMenuIconColor";
    }
}
