/*
 * Shows the KVP spoofing entries as a list in the settings detail pane. BeforeBind builds a
 * KVPSpoofingAdapter from the fragment's binding context and attaches it to the recycler view.
 * Bind then feeds that adapter the view model's KVPSpoofingPOs, so the adapter has to exist before
 * Bind runs.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.RecyclerViewExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using static MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack;

namespace FenvaRex.Mobile.Droid.Fragments.Dev;

[CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.settings_nav_host, popBackStack: Inclusive, AddToBackStack = true)]
public class KVPSpoofingFragment : FragmentBase<KVPSpoofingViewModel>
{
    private KVPSpoofingAdapter _adapter;
    protected override int FragmentId => Resource.Layout.fragment_pc_kvp_spoofing;

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        Bind();

        return FragmentView;
    }

    protected override void BeforeBind()
    {
        // The adapter builds each row's binding context from this context's layout inflater
        // holder.
        _adapter = new KVPSpoofingAdapter((IMvxAndroidBindingContext)BindingContext!);

        var recyclerView = FindViewById<MvxRecyclerView>(Resource.Id.KVPSpoofingRecyclerView);
        
        recyclerView!.AddItemSeparator(true, true);

        (recyclerView as RecyclerView).SetAdapter(_adapter);
    }

    protected override void SetupColors()
    {
        // The background comes from the theme key primaryBackgroundColor; FragmentView has to be
        // inflated by now, or the null-forgiving access throws.
        FragmentView!.SetBackgroundColor("primaryBackgroundColor");
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<KVPSpoofingViewModel>, KVPSpoofingViewModel>? set)
    {
        // Items go straight to the custom adapter's ItemsSource rather than through the recycler
        // view, so this binding depends on the _adapter created in BeforeBind.
        set!.Bind(_adapter).For(p => p.ItemsSource)
                           .To(vm => vm.KVPSpoofingPOs);
    }
}
