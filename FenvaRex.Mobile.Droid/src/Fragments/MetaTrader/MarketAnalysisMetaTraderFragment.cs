/*
 * Shows the shared market analysis screen for the MetaTrader view model, presented as a tab in the
 * shell's second-level content. The presentation attribute adds it to the back stack, marks it
 * cacheable and tags it with the class name. The only change it makes to the base screen is
 * removing the toolbar's navigation icon once the view is built.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Markets;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.MetaTrader;

[CiTabPresentation(
    typeof(Core.ViewModels.ShellViewModel),
    Resource.Id.second_level_content,
    false,
    Resource.Attribute.fragment_enter_animation,
    Resource.Attribute.fragment_exit_animation,
    Resource.Attribute.fragment_enter_animation,
    Resource.Attribute.fragment_exit_animation,
    int.MinValue,
    null,
    false,
    null,
    "",
    MvxPopBackStack.Inclusive,
    false,
    AddToBackStack = true,
    IsCacheableFragment = true,
    Tag = nameof(MarketAnalysisMetaTraderFragment))]
[Register("fenvarex.mobile.droid.fragments.MarketAnalysisMetaTraderFragment")]
public class MarketAnalysisMetaTraderFragment
    : MarketAnalysisFragmentBase<MarketAnalysisMetaTraderViewModel>
{
    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        // The base call inflates the view and sets up the toolbar, so the icon can be cleared only
        // after it returns.
        base.OnCreateView(inflater, container, savedInstanceState);

        if (Toolbar is not null)
        {
            // Clears whatever navigation icon the base put on the toolbar. When no toolbar was
            // created, this step is skipped.
            Toolbar.NavigationIcon = null;
        }

        return FragmentView;
    }
}
