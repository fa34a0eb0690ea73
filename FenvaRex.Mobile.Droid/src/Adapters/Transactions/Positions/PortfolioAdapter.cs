/*
 * Maps portfolio items to row layouts and creates the matching view holder for each layout. The
 * items are open and closed orders, open and closed positions, aggregates and netting collapse
 * rows. GetItemViewType returns a layout id, chosen from the item's interface and the
 * AdvancedView, ItemsInNet and PresentNewClosedOrder flags. That id is both the view type and the
 * layout OnCreateViewHolder inflates. Position, aggregate and order holders receive the adapter
 * itself. Collection changes go to the base handler, and additions and removals also force a full
 * refresh.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Transactions.Orders;
using FenvaRex.Mobile.Droid.ViewHolders.Transactions.Positions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.FenvaRex.Common.Exceptions;
using PositionViewHolder = FenvaRex.Mobile.Droid.ViewHolders.Transactions.Positions.PositionViewHolder;

namespace FenvaRex.Mobile.Droid.Adapters.Transactions.Positions
{
    public class PortfolioAdapter : SwipeMenuAdapterBase
    {
        public PortfolioAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        /// <summary>
        /// Constructor used by the Xamarin.Android runtime when it creates a managed peer for an
        /// existing Java object.
        /// </summary>
        protected PortfolioAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// None of these flags is read in this class except AdvancedView, ItemsInNet and
        /// PresentNewClosedOrder; the holders given the adapter instance can reach the others.
        /// </summary>
        public bool AddEditMenu { get; set; }

        public bool AdvancedView { get; set; }

        public bool ItemsInNet { get; set; }

        public bool ShowCommissions { get; set; }

        public bool PresentNewClosedOrder { get; set; }

        public bool ShowSpreadCost { get; set; }

        public bool HideCloseButton { get; set; }

        public string CloseLabelText { get; set; }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            // The view type is itself a layout resource id, so it is inflated directly.
            var view = bindingContext.BindingInflate(viewType, parent, attachToRoot: false);

            switch (viewType)
            {
                case Resource.Layout.position_aggregate_child:
                case Resource.Layout.position_child_netting_view:
                case Resource.Layout.position_row:
                    return new PositionViewHolder(view, bindingContext, this);

                case Resource.Layout.position_netted_simple:
                    return new PositionNettedSimpleViewHolder(view, bindingContext, this);

                case Resource.Layout.position_aggregate:
                case Resource.Layout.nfa_position_aggregate_parent:
                case Resource.Layout.position_aggregate_parent:
                case Resource.Layout.position_aggregate_parent_netting_view:
                case Resource.Layout.nfa_position_aggregate_child:
                    // One holder class serves the plain, netting and NFA aggregate layouts, both
                    // parent and child.
                    return new PositionsAggregateViewHolder(view, bindingContext, this);

                case Resource.Layout.nettingviewholder_position_collapsing_info:
                    return new PositionNetCollapsingViewHolder(view, bindingContext);

                case Resource.Layout.closed_position_cell:
                    return new PositionClosedViewHolder(view, bindingContext);

                case Resource.Layout.position_order_row:
                case Resource.Layout.position_order_child_row:
                    return new OrderViewHolder(view, bindingContext, this);

                case Resource.Layout.entry_order_cell_new:
                    return new OrderClosedViewHolder(view, bindingContext);

                case Resource.Layout.closed_order_cell_new:
                    return new OrderClosedWithCorporateActionViewHolder(view, bindingContext);
            }

            // Any layout id not listed above, such as one a subclass returns, gets a plain
            // MvxRecyclerViewHolder with no extra behaviour.
            return new MvxRecyclerViewHolder(view, bindingContext);
        }

        public override int GetItemViewType(int position)
        {
            var item = GetItem(position);

            // The -1 is never returned, because every case below either assigns a layout or
            // throws.
            int viewTypeId = -1;
            // Cases match top to bottom, so an item implementing several of these interfaces takes
            // the first one. IClosedOrderPO is tested before IOrderPO, and IClosedPositionPO
            // before IPositionPO.
            switch (item)
            {
                // Closed Order
                case IClosedOrderPO _:
                    viewTypeId = PresentNewClosedOrder 
                        ? Resource.Layout.closed_order_cell_new 
                        : Resource.Layout.entry_order_cell_new;
                    break;

                // Order
                case IOrderPO _:
                    viewTypeId = AdvancedView ? Resource.Layout.position_order_row : Resource.Layout.position_order_child_row;
                    break;

                // Closed Position
                case IClosedPositionPO _:
                    viewTypeId = Resource.Layout.closed_position_cell;
                    break;

                case IPositionCollapsingItemPO _:
                    viewTypeId = Resource.Layout.nettingviewholder_position_collapsing_info;
                    break;

                // Position
                case IPositionPO p:
                    // Worked cases for a netted multi-leg position (ItemsInNet true,
                    // IsSinglePosition false): advanced view gives position_aggregate_child,
                    // otherwise position_netted_simple. A single position gives position_row or
                    // position_child_netting_view.
                    if (AdvancedView)
                    {
                        viewTypeId = ItemsInNet && !p.IsSinglePosition ? Resource.Layout.position_aggregate_child : Resource.Layout.position_row;
                    }
                    else
                    {
                        viewTypeId = ItemsInNet && !p.IsSinglePosition ? Resource.Layout.position_netted_simple : Resource.Layout.position_child_netting_view;
                    }
                    break;

                // Aggregate view
                case IPositionsAggregatePO aggregate:
                    // An expanded aggregate uses position_aggregate_parent in both modes. A
                    // collapsed one uses position_aggregate_parent_netting_view in advanced view
                    // and position_aggregate otherwise.
                    if (AdvancedView)
                    {
                        viewTypeId = aggregate.Expanded ? Resource.Layout.position_aggregate_parent : Resource.Layout.position_aggregate_parent_netting_view;
                    }
                    else
                    {
                        viewTypeId = aggregate.Expanded ? Resource.Layout.position_aggregate_parent : Resource.Layout.position_aggregate;
                    }
                    break;

                default:
                    // Any other item type throws, and so does a null item, because type patterns
                    // never match null.
                    throw CiException<ArgumentOutOfRangeException>.WithParameterName(nameof(item));
            }

            return viewTypeId;
        }

        public override void NotifyDataSetChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The base handler runs first for every action.
            base.NotifyDataSetChanged(e);

            // Add and Remove are followed by a parameterless full refresh; Replace, Move and Reset
            // rely on the base handler alone.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    base.NotifyDataSetChanged();
                    break;
            }
        }
    }
}
