/*
 * Shows the add-funds view model in a browser tab built on WebBrowserTabFragmentBase, using the
 * MetaTrader web layout. The web view is placed inside browser_container, does not intercept
 * touches, and leaves the bottom bar visible. All loading and navigation behaviour comes from the
 * base class.
 */
using Android.Runtime;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.WebBrowser;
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
    nameof(AddFundsMetaTraderFragment),
    "",
    MvxPopBackStack.Inclusive,
    true)]
[Register("fenvarex.mobile.droid.fragments.AddFundsMetaTraderFragment")]
public class AddFundsMetaTraderFragment
    : WebBrowserTabFragmentBase<AddFundsMetaTraderViewModel>
{
    protected override int FragmentId => Resource.Layout.layout_fragment_web_browser_meta_trader;

    protected override int WebViewContainerId => Resource.Id.browser_container;

    /// <summary>
    /// With false, touch handling is left to the surrounding views rather than taken by the web
    /// view.
    /// </summary>
    protected override bool ShouldWebViewInterceptTouches => false;

    protected override bool IsBottomBarVisible => true;
}
