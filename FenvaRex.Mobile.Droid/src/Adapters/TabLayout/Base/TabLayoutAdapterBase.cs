/*
 * Tab strips list the bound tabs followed by an optional set of action buttons, all exposed as one
 * combined item list. Positions below the tab count map to tabs. Later positions map to action
 * items. Action buttons get the buy/sell layout. Other rows use a wrap layout when the strip holds
 * exactly one item, and a weighted layout otherwise.
 */
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System.Collections;
using SOLRIRO.Watchlists.Application.PresentationObjects.Tabs.Interfaces;

namespace FenvaRex.Mobile.Droid.Adapters.TabLayout.Base;

public abstract class TabLayoutAdapterBase : MvxRecyclerAdapter
{
    protected TabLayoutAdapterBase()
    {
    }

    protected TabLayoutAdapterBase(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
    {
    }

    protected TabLayoutAdapterBase(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// Action items are appended after every entry of ItemsSource, and they count toward ItemCount.
    /// </summary>
    public IEnumerable? ActionItemsSource { get; set; }

    /// <summary>
    /// For example, 3 tabs and 2 action items give a count of 5. A null source counts as 0.
    /// </summary>
    public override int ItemCount => (ItemsSource?.Count() ?? 0) + (ActionItemsSource?.Count() ?? 0);

    public override int GetItemViewType(int position)
    {
        if (GetItem(position) is ITabActionButtonPO)
            return Resource.Layout.TabLayout_Watchlist_BuySell_Layout;
        // The one-item test uses the combined count. So a single tab next to a single action
        // button gets the weighted layout.
        return ItemCount == 1
            ? Resource.Layout.TabLayout_Expand_Wrap_Layout
            : Resource.Layout.TabLayout_Weight_Layout;
    }

    public override object GetItem(int viewPosition)
    {
        // With 3 tabs and 2 action items, position 4 maps to action index 1.
        if (viewPosition < ItemsSource.Count())
            return ItemsSource?.ElementAt(viewPosition)!;
        var actionButtonIndex = viewPosition - ItemsSource.Count();
        // Positions past both lists yield null.
        if (!(actionButtonIndex >= ActionItemsSource?.Count()) && actionButtonIndex >= 0)
            return ActionItemsSource!.ElementAt(actionButtonIndex);
        return null!;
    }

    protected override void Dispose(bool disposing)
    {
        // The action list reference is dropped only on explicit disposal.
        if (disposing) ActionItemsSource = null;
        base.Dispose(disposing);
    }
}
