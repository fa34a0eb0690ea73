/*
 * Tabs are laid out at equal fixed widths. The attached RecyclerView's measured width is split
 * evenly across at most MaxTabs tabs. Each bind sets the row's width and records the width it
 * used. A layout-change listener, subscribed while the adapter is attached, triggers a full rebind
 * when the measured width no longer matches that record. Action buttons get a tinted icon but
 * share the same width rule.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.TabLayout.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;

namespace FenvaRex.Mobile.Droid.Adapters.TabLayout;

public class FixedWidthTabLayoutAdapter : TabLayoutAdapterBase
{
    /// <summary>
    /// This holds the width used by the latest sizing pass. A layout change is compared against it
    /// to decide whether rows need resizing.
    /// </summary>
    private int? _lastMeasuredWidth;
    /// <summary>
    /// This reference is non-null only between attach and detach.
    /// </summary>
    private RecyclerView? _recyclerView;

    public FixedWidthTabLayoutAdapter()
    {
    }

    public FixedWidthTabLayoutAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
    {
    }

    public FixedWidthTabLayoutAdapter(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// MaxTabs defaults to 0. That makes VisibleTabs 0, so no row width is set until it is
    /// assigned.
    /// </summary>
    public int MaxTabs { get; set; }

    /// <summary>
    /// Only ItemsSource is counted here, not action items.
    /// </summary>
    public int VisibleTabs => Math.Min(MaxTabs, ItemsSource.Count());

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        var view = context.BindingInflate(viewType, parent, false);
        switch (viewType)
        {
            case Resource.Layout.TabLayout_Watchlist_BuySell_Layout:
                view.FindViewById<ImageView>(Resource.Id.IconIv).SetTintColor("iconColor");
                break;
        }
        return new MvxRecyclerViewHolder(view, context);
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        base.OnBindViewHolder(holder, position);
        var visibleCount = VisibleTabs;
        if (visibleCount <= 0) return;
        if (!(_recyclerView?.MeasuredWidth > 0)) return;
        _lastMeasuredWidth = _recyclerView.MeasuredWidth;
        // For example, a width of 1000 with 3 visible tabs gives each row 333. Integer division
        // leaves the 1-pixel remainder unused.
        var itemWidth = _recyclerView.MeasuredWidth / visibleCount;
        var layoutParams = holder.ItemView.LayoutParameters;
        layoutParams!.Width = itemWidth;
        holder.ItemView.LayoutParameters = layoutParams;
    }

    public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
    {
        base.OnAttachedToRecyclerView(recyclerView);
        _recyclerView = recyclerView;
        // The adapter subscribes to layout changes so a resize after binding can trigger resizing.
        // The handler is removed again on detach.
        _recyclerView.LayoutChange += RecyclerViewOnLayoutChange;
    }

    public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
    {
        base.OnDetachedFromRecyclerView(recyclerView);
        if (_recyclerView != null) _recyclerView.LayoutChange -= RecyclerViewOnLayoutChange;
        _recyclerView = null;
    }

    private void RecyclerViewOnLayoutChange(object? sender, View.LayoutChangeEventArgs e)
    {
        if (_recyclerView == null) return;
        // The full rebind re-runs OnBindViewHolder, which applies the new width and records it.
        // Later layout passes at the same width then do nothing.
        if (_lastMeasuredWidth != _recyclerView.MeasuredWidth)
            NotifyDataSetChanged();
    }
}
