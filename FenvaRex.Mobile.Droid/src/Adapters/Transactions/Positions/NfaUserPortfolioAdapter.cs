/*
 * Extends the portfolio adapter with NFA aggregate rows. In advanced view, GetItemViewType gives
 * netted multi-leg positions and aggregates their own layouts and otherwise uses the base choice.
 * OnCreateViewHolder turns the four aggregate layouts into NfaUserPositionsAggregateViewHolder,
 * passing the adapter itself, and leaves every other layout to PortfolioAdapter.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Transactions.Positions;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Transactions.Positions
{
    public class NfaUserPortfolioAdapter : PortfolioAdapter
    {
        public NfaUserPortfolioAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case Resource.Layout.position_aggregate_parent:
                case Resource.Layout.position_aggregate:
                case Resource.Layout.nfa_position_aggregate_parent:
                case Resource.Layout.nfa_position_aggregate_child:
                    // BindingInflate with attachToRoot false inflates against the parent's layout
                    // params but leaves attaching the view to the RecyclerView.
                    var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
                    var view = bindingContext.BindingInflate(viewType, parent, attachToRoot: false);
                    return new NfaUserPositionsAggregateViewHolder(view, bindingContext, this);

                default:
                    return base.OnCreateViewHolder(parent, viewType);
            }
        }
        
        public override int GetItemViewType(int position)
        {
            // Outside advanced view, the base mapping applies unchanged.
            if (!AdvancedView)
            {
                return base.GetItemViewType(position);
            }
            
            var item = GetItem(position);

            switch (item)
            {
                // Cases are tested in order, so a position with ItemsInNet true and
                // IsSinglePosition false gets position_netted_simple here; single positions fall
                // to the base mapping.
                case IPositionPO p when ItemsInNet && !p.IsSinglePosition:
                    return Resource.Layout.position_netted_simple;
                
                case IPositionsAggregatePO aggregate:
                    // For example, an expanded aggregate maps to nfa_position_aggregate_parent and
                    // a collapsed one to nfa_position_aggregate_child.
                    return aggregate.Expanded ? Resource.Layout.nfa_position_aggregate_parent : Resource.Layout.nfa_position_aggregate_child;

                default:
                    return base.GetItemViewType(position);
            }
        }
    }
}
