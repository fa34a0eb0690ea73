/*
 * Creates view holders for the mini trade ticket, choosing the holder class by the layout id that
 * serves as the view type. The fully-closed and trade-order confirmation cards each get their own
 * holder, and any other view type is handed to the base adapter.
 */
using Android.Views;

using AndroidX.RecyclerView.Widget;

using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Transactions.MiniTradeTicket;

using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Transactions
{
    public class MiniTradeTicketAdapter : SubscribingRecyclerAdapter
    {
        public MiniTradeTicketAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            // The view is inflated with a fresh binding context for this holder, built from the
            // parent's Android context and the shared inflater holder.
            var view = InflateViewForHolder(parent, viewType, context);

            switch (viewType)
            {
                case Resource.Layout.closed_order_mini_trade_ticket_confirmation_card:
                    return new FullyClosedMiniTradeConfirmationViewHolder(view, context);

                case Resource.Layout.transaction_mini_trade_ticket_confirmation_card:
                    return new TradeOrderMiniTradeConfirmationViewHolder(view, context);
            }

            // Only layouts other than the two confirmation cards reach this line; the base adapter
            // creates their holders.
            return base.OnCreateViewHolder(parent, viewType);
        }
    }
}
