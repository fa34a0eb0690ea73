/*
 * Shows news for the MetaTrader news view model interface as a tab in the shell's second-level
 * content. All news loading, article handling and back-button logic comes from NewsFragmentBase.
 * This class only clears the toolbar's navigation icon once the base view exists. When no toolbar
 * exists, for example in single-market mode, the view is returned untouched.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using FenvaRex.Mobile.Droid.Fragments.News;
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
    true,
    nameof(NewsMetaTraderFragment),
    "",
    MvxPopBackStack.Inclusive,
    true)]
[Register("fenvarex.mobile.droid.fragments.NewsMetaTraderFragment")]
public class NewsMetaTraderFragment
    : NewsFragmentBase<INewsMetaTraderViewModel>
{
    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);

        if (Toolbar is not null)
        {
            Toolbar.NavigationIcon = null;
        }

        return view;
    }
}
