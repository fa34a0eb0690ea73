/*
 * Chooses view types and layouts for MvvmCross RecyclerView items: each item gets view type 0
 * unless the optional infinite-scroll delegate supplies another, and the layout is taken from
 * ItemTemplateId, the view type or a default, again open to the delegate's override.
 */
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.Base
{
    public class BasicTemplateSelector : IMvxTemplateSelector
    {
        public CiInfiniteScrollRecyclerViewDelegate InfiniteScrollRecyclerViewDelegate { get; set; }
        public int ItemTemplateId { get; set; }

        public virtual int GetItemViewType(object forItemObject)
        {
            var viewType = 0;
            return InfiniteScrollRecyclerViewDelegate?.GetItemViewType(forItemObject, viewType) ?? viewType;
        }

        public virtual int GetItemLayoutId(int fromViewType)
        {
            var layoutId = ItemTemplateId;

            // View type 111 and the delegate's progress-bar id are layout ids themselves and win
            // over ItemTemplateId; e.g. ItemTemplateId 0 with view type 0 falls through both zero
            // checks to SimpleListItem1.
            if (fromViewType == 111 || fromViewType == CiInfiniteScrollRecyclerViewDelegate.InfiniteScrollProgressBarViewResourceId)
            {
                layoutId = fromViewType;
            }

            if (layoutId == 0)
            {
                layoutId = fromViewType;
            }

            if (layoutId == 0)
            {
                // Use the android default simple_list_item_1
                layoutId = global::Android.Resource.Layout.SimpleListItem1;
            }


            // If using an infinite scroll recycler view, allow for the possibility of a seperate layout resource.
            return InfiniteScrollRecyclerViewDelegate?.GetItemLayoutId(fromViewType, layoutId) ?? layoutId;
        }
    }
}
