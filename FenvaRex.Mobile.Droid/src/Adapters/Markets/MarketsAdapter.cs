/*
 * Shows markets in a swipe-menu, drag-editable recycler list, where every row uses one cell layout
 * and takes its item id from the market's Id.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Interfaces;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Markets.Contracts.PresentationObjects;

namespace FenvaRex.Mobile.Droid.Adapters.Markets
{
    public class MarketsAdapter : SwipeMenuEditableRecyclerAdapter
	{
		public MarketsAdapter(IMvxAndroidBindingContext bindingContext, IOnStartDragListener onStartDragListener) : base(bindingContext, onStartDragListener)
		{
		}
		public override long GetItemId(int position)
		{
			// Items that are not markets fall back to the base id.
			if (GetItem(position) is IMarketPO market)
			{
				return (int)market.Id;
			}
			return base.GetItemId(position);
		}

		public override int GetItemViewType(int position)
		{
			// All rows report the same type, so holders are recycled freely between positions.
			return 1;
		}
		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			int layoutId = Resource.Layout.cell_markets;
			// The layout resource id is passed in the base's view-type slot, and the incoming
			// viewType is ignored.
			return base.OnCreateViewHolder(parent, layoutId);
		}
	}
}
