/*
 * Shows a list of app usage statistics in the settings detail pane. The presentation attribute
 * places it in the settings_nav_host container with back-stack handling, and one binding fills a
 * recycler view from the view model's AppStatisticsPOs collection.
 */
using Android.OS;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions.RecyclerViewExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using static MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack;

namespace FenvaRex.Mobile.Droid.Fragments.Dev;

[CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.settings_nav_host,
                      popBackStack: Inclusive, AddToBackStack = true)]
public class AppUsageStatisticsFragment : FragmentBase<AppUsageStatisticsViewModel>
{
    /// <summary>
    /// Layout resource id handed to the base fragment; Bind looks up
    /// AppUsageStatisticsRecyclerView, so that id has to exist in this layout.
    /// </summary>
    protected override int FragmentId => Resource.Layout.fragment_pc_app_usage_statistics;

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        // Bind runs only after the base call, so FindViewById has a view tree to search and
        // FragmentView can be returned.
        Bind();

        return FragmentView;
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<AppUsageStatisticsViewModel>, AppUsageStatisticsViewModel>? set)
    {
        base.Bind(set);

        var recyclerView = FindViewById<MvxRecyclerView>(Resource.Id.AppUsageStatisticsRecyclerView);

        recyclerView!.AddItemSeparator(true, true);

        // ItemsSource is bound on the MvxRecyclerView itself, so its built-in adapter creates the
        // rows; no custom adapter is set here.
        set!.Bind(recyclerView).For(v => v.ItemsSource)
                               .To(vm => vm.AppStatisticsPOs);
    }
}
