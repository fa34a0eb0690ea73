/*
 * Shows the economic calendar view model as a web browser tab. It shares its MetaTrader layout,
 * browser_container host, touch setting and visible bottom bar with the other MetaTrader browser
 * tabs. Only the view model type and the tag in the presentation attribute differ, and the page
 * handling lives in WebBrowserTabFragmentBase.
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
    nameof(EconomicCalendarMetaTraderFragment),
    "",
    MvxPopBackStack.Inclusive,
    true)]
[Register("fenvarex.mobile.droid.fragments.EconomicCalendarMetaTraderFragment")]
public class EconomicCalendarMetaTraderFragment
    : WebBrowserTabFragmentBase<EconomicCalendarMetaTraderViewModel>
{
    protected override int FragmentId => Resource.Layout.layout_fragment_web_browser_meta_trader;

    protected override int WebViewContainerId => Resource.Id.browser_container;

    protected override bool ShouldWebViewInterceptTouches => false;

    protected override bool IsBottomBarVisible => true;
}
