/*
 * Shows the MetaTrader menu view model through MenuFragmentBase, with its own layout and its own
 * toolbar ID. Once the base class has created the view and its toolbar, it removes the toolbar's
 * navigation icon. It then returns the view that the base call produced. Everything else, such as
 * menu items and bindings, comes from the base class.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.MetaTrader;

[CiTabPresentation(
    typeof(ShellViewModel),
    Resource.Id.second_level_content,
    false,
    Resource.Attribute.fragment_enter_animation,
    Resource.Attribute.fragment_exit_animation,
    Resource.Attribute.fragment_enter_animation,
    Resource.Attribute.fragment_exit_animation,
    int.MinValue,
    null,
    true,
    nameof(MenuMetaTraderFragment),
    "",
    MvxPopBackStack.Inclusive,
    true)]
[Register("fenvarex.mobile.droid.fragments.MenuMetaTraderFragment")]
public class MenuMetaTraderFragment
    : MenuFragmentBase<MenuMetaTraderViewModel>
{
    public override int ToolbarId => Resource.Id.toolbar;

    protected override int FragmentId => Resource.Layout.layout_fragment_menu_meta_trader;

    public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        // The view returned by the base call is kept and handed back unchanged; only the toolbar
        // is modified afterwards.
        var view = base.OnCreateView(inflater, container, savedInstanceState);

        if (Toolbar is not null)
        {
            Toolbar.NavigationIcon = null;
        }

        return view;
    }
}
