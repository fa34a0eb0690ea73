/*
 * Shows the markets of a popularity type as a list in the shell container, as a detail screen
 * added to the back stack. OnCreateView builds a MarketsAdapter on the fragment's binding context,
 * adds a separator decoration, attaches a recycled view pool and the adapter, and only then binds
 * them to the view model, so the bindings target objects that already exist. OnDestroyView clears
 * the adapter's items once the view is gone.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Droid.Adapters.Markets;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Extensions.RecyclerViewExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.Services;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using FenvaRex.Mobile.Core.ViewModels;
using SOLRIRO.Markets.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Markets;

[CiDetailPresentation(
    typeof(ShellViewModel),
    Resource.Id.shellContainerFragmentContainer,
    enter: Resource.Animation.move_in_left,
    exit: Resource.Animation.move_out_left,
    popEnter: Resource.Animation.move_in_left,
    popExit: Resource.Animation.move_out_left,
    addToBackStack: true,
    popBackStack: MvxPopBackStack.Reset)]
[Register("fenvarex.mobile.droid.fragments.MarketsListFragment")]
public class MarketsListFragment : FragmentBase<MarketsPopularityTypeViewModel>, IOnStartDragListener
{
    /// <summary>
    /// Resolved from the MvvmCross container when the fragment is constructed; the
    /// search-and-browse fragment requests a pool under the same SimpleMarketPool key.
    /// </summary>
    private readonly ICiRecyclerViewPoolsManager _ciRecyclerViewPoolsManager = Mvx.IoCProvider!.Resolve<ICiRecyclerViewPoolsManager>();
    private MarketsAdapter _adapter;
    private SeparatorItemDecoration _itemSeparator;

    protected override int FragmentId => Resource.Layout.fragment_markets_list;

    private CiRecyclerView MarketsRecyclerView => FindViewById<CiRecyclerView>(Resource.Id.marketsRecyclerView);

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        // The fragment passes itself as the adapter's drag listener, and its OnStartDrag ignores
        // the callback.
        _adapter = new MarketsAdapter((IMvxAndroidBindingContext)BindingContext, this);
        _itemSeparator = MarketsRecyclerView.AddItemSeparator(true, true);

        // Set before SetAdapter because RecyclerView throws if stable ids change while the adapter
        // has observers; stable ids let rows be matched by id across data changes.
        _adapter.HasStableIds = true;
        MarketsRecyclerView.SetRecycledViewPool(_ciRecyclerViewPoolsManager.GetPoolFor(CiRecyclerViewPoolsManager.SimpleMarketPool));
        MarketsRecyclerView.SetAdapter(_adapter);

        // Must follow the assignments above, since the binding set targets these adapter and
        // separator instances.
        Bind();

        return FragmentView;
    }

    public override void OnDestroyView()
    {
        base.OnDestroyView();
        // The adapter field outlives the view, so its items are released here; the null check
        // covers a view that was never created.
        _adapter?.ClearItemsSource();
    }

    public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
    {
    }

    private void Bind()
    {
        //General
        var set = this.CreateBindingSet<MarketsListFragment, MarketsPopularityTypeViewModel>();

        //Adapter
        set.Bind(_adapter).For(p => p.ItemClick).To(vm => vm.MarketSelectedCommand);
        set.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.Items);

        //SeparatorItemDecoration
        set.Bind(_itemSeparator).For(i => i.SeparatorColor).To(vm => vm.ThemeRepository["underlineColor"])
            .WithConversion<PlatformColorConverter>();

        // Until Apply is called, none of the bindings declared above take effect.
        set.Apply();
    }
}
