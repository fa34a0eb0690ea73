/*
 * Drives infinite scrolling for an MvvmCross recycler adapter. As a scroll listener it tracks
 * scroll direction and runs LoadMoreItemsCommand once when scrolling stops at the bottom, or,
 * under the item-count strategy, when a row near the end is bound while scrolling down. While a
 * load is pending it can add a spinner row after the data rows, described through GetItemCount,
 * GetItem, GetItemViewType and GetItemLayoutId. Setting IsLoadingMoreItems to false ends the load
 * and removes the spinner. SetRecyclerView must be called for scroll events and spinner
 * notifications to work.
 */
using System;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Droid.Enums;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;

namespace FenvaRex.Mobile.Droid.UILibrary;

public class CiInfiniteScrollRecyclerViewDelegate : RecyclerView.OnScrollListener
{
	public const int InfiniteScrollProgressBarViewType = 111;
	private const string InfiniteScrollProgressBarView = "INFINITE_SCROLL_PROGRESS_BAR_VIEW";
	/// <summary>
	/// Held weakly so this listener does not keep the adapter alive.
	/// </summary>
	private readonly WeakReference<MvxRecyclerAdapter> _adapter;
	
	/// <summary>
	/// Set when a load starts and cleared only by the IsLoadingMoreItems setter; it blocks repeat
	/// loads in the meantime.
	/// </summary>
	private bool _loadingMoreItemsRequested;
	private bool _isLoadingMoreItems;
	private int? _progressBarPosition;
	private bool _isScrollingDown;
	private int _itemsCountBeforeLoadMore;
	private readonly WeakReference<RecyclerView?> _recyclerView = new (null);
	
	public bool IsInfiniteScrollEnabled { get; set; } = true;

	public bool ShowActivityIndicatorWhenLoadingMoreItems { get; set; } = true;

	public CiInfiniteScrollRecyclerViewDelegate (MvxRecyclerAdapter adapter)
	{
		_adapter = new WeakReference<MvxRecyclerAdapter> (adapter);
		ActivityIndicatorColor = Color.White;
	}

	public static int InfiniteScrollProgressBarViewResourceId => 2131493257;
	
	public IMvxAsyncCommand? LoadMoreItemsCommand { get; set; }

	public bool IsLoadingMoreItems
	{
		get => _isLoadingMoreItems;
		set
		{
			_isLoadingMoreItems = value;
			// Setting true, or false with no pending request, only stores the value; the flag is
			// cleared before UpdateUI so the removal branch runs.
			if (value || !_loadingMoreItemsRequested)
				return;
			_loadingMoreItemsRequested = false;
			UpdateUI ();
		}
	}

	public InfiniteScrollStrategy InfiniteScrollStrategy { get; set; }

	public int SpecifiedItemCountFromEnd { get; set; }
	
	public Color ActivityIndicatorColor { get; set; }
	
	private bool ShouldDisplayProgressBar => _loadingMoreItemsRequested && ShowActivityIndicatorWhenLoadingMoreItems;

	/// <summary>
	/// Takes off the spinner row that GetItemCount adds, e.g. an adapter count of 21 with the
	/// spinner gives 20 data rows.
	/// </summary>
	private int ItemsCount => _adapter.TryGetTarget (out var adapter) ? adapter.ItemCount + (ShouldDisplayProgressBar ? -1 : 0) : 0;

	public object? GetItem (int viewPosition) {
		if (!IsInfiniteScrollEnabled) {
			return null;
		}
		if (ShouldDisplayProgressBar && viewPosition == _progressBarPosition) {
			return InfiniteScrollProgressBarView;
		}
		return null;
	}
	
	public void OnBindViewHolder (RecyclerView.ViewHolder viewHolder, int position)
	{
		if (!IsInfiniteScrollEnabled) {
			return;
		}
		if (ShouldDisplayProgressBar && position == _progressBarPosition) {
			BindProgressBar (viewHolder);
			return;
		}
		if (InfiniteScrollStrategy == InfiniteScrollStrategy.AutomaticSpecifiedItemCountFromEnd) {
			var lastKnownItem = ItemsCount - 1;
			// With 20 rows and SpecifiedItemCountFromEnd 5, lastKnownItem is 19, so binding
			// position 14 while scrolling down starts a load.
			if (_isScrollingDown && lastKnownItem - SpecifiedItemCountFromEnd == position) {
				LoadMoreItemsIfNeeded().FireAndForget ();
			}
		}
	}
	
	
	public override void OnScrolled (RecyclerView recyclerView, int dx, int dy)
	{
		base.OnScrolled (recyclerView, dx, dy);
		// A positive dy means the content is moving toward its end.
		_isScrollingDown = dy > 0;
	}

	public override void OnScrollStateChanged (RecyclerView recyclerView, int newState)
	{
		// While a load is pending, scroll-state changes are ignored entirely.
		if (!IsInfiniteScrollEnabled || _loadingMoreItemsRequested) {
			return;
		}
		base.OnScrollStateChanged (recyclerView, newState);
		if (newState != RecyclerView.ScrollStateIdle) {
			return;
		}
		// Direction 1 is downward, so false means the list is at its bottom.
		if (!recyclerView.CanScrollVertically (scrollDirection: 1)) {
			LoadMoreItemsIfNeeded ().FireAndForget ();
		}
	}
	
	public int GetItemViewType (object? forItemObject, int defaultViewType) {
		if (!ShouldDisplayProgressBar || _progressBarPosition == null) {
			return defaultViewType;
		}
		if (forItemObject?.ToString () == InfiniteScrollProgressBarView) {
			return InfiniteScrollProgressBarViewType;
		}
		return defaultViewType;
	}

	public int GetItemLayoutId (int fromViewType, int defaultLayoutId) {
		if (!ShouldDisplayProgressBar || _progressBarPosition == null) {
			return defaultLayoutId;
		}
		if (fromViewType == InfiniteScrollProgressBarViewType) {
			return InfiniteScrollProgressBarViewResourceId;
		}
		return defaultLayoutId;
	}

	public int GetItemCount (int itemCount) => ShouldDisplayProgressBar ? itemCount + 1 : itemCount;

	public void SetRecyclerView (RecyclerView? recyclerView) {
		// Unregisters from the previous view so events are not received twice.
		if (_recyclerView.TryGetTarget (out var target)) {
			target.RemoveOnScrollListener (this);
		}
		_recyclerView.SetTarget (recyclerView);
		recyclerView?.AddOnScrollListener (this);
	}

	public bool IsProgressBarView (View view) {
		return view?.GetType () == typeof (ContentLoadingProgressBar);
	}

	private void BindProgressBar (RecyclerView.ViewHolder viewHolder) {
		if (viewHolder.ItemView is ContentLoadingProgressBar progressBar) {
			progressBar.IndeterminateTintList = ColorStateList.ValueOf (ActivityIndicatorColor);
		}
	}
	
	private async Task LoadMoreItemsIfNeeded () {
		if (_loadingMoreItemsRequested || LoadMoreItemsCommand == null) {
			return;
		}
		_loadingMoreItemsRequested = true;
		// Remembered so UpdateUI can tell later whether new rows arrived.
		_itemsCountBeforeLoadMore = ItemsCount;
		UpdateUI ();
		await LoadMoreItemsCommand.ExecuteAsync ();
	}

	private void UpdateUI () {
		if (!ShowActivityIndicatorWhenLoadingMoreItems) {
			return;
		}
		_recyclerView.TryGetTarget (out var targetRecyclerView);
		
		if (ShouldDisplayProgressBar) {
			// The spinner goes right after the last data row, e.g. index 20 for 20 rows.
			var progressBarPosition = ItemsCount;
			_progressBarPosition = progressBarPosition;
			if (targetRecyclerView != null) {
				// Posting defers the adapter notification out of the current scroll or bind
				// callback.
				targetRecyclerView.Post (() => {
					_adapter.TryGetTarget (out var adapter);
					adapter?.NotifyItemInserted (progressBarPosition);
				});
			}
		} else if (_progressBarPosition.HasValue) {
			var progressBarPosition = _progressBarPosition.Value;
			_progressBarPosition = null;
			// If the row count changed, no removal is signalled here.
			if (ItemsCount == _itemsCountBeforeLoadMore) {
				targetRecyclerView?.Post (() => {
					_adapter.TryGetTarget (out var adapter);
					adapter?.NotifyItemRemoved (progressBarPosition);
				});
			}
		}
	}
}
