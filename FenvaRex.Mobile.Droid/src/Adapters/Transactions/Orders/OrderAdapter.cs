/*
 * Order list rows are created per layout. Expiration, DMA expiration, empty, divider and amount
 * layouts get dedicated holders, and every other view type is handed to the subscribing base
 * adapter.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Transactions.Orders;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Transactions.Orders;

public class OrderAdapter(IMvxAndroidBindingContext bindingContext) : SubscribingRecyclerAdapter(bindingContext)
{
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        // The view is inflated here for every view type, even those passed on to the base below.
        var view = InflateViewForHolder(parent, viewType, context);
        switch (viewType)
        {
            case Resource.Layout.Orders_Expiration_Layout:
                return new OrderExpirationViewHolder(view, context);
            case Resource.Layout.DmaOrders_Expiration_Layout:
                return new DMAOrderExpirationViewHolder(view, context);
            case Resource.Layout.Transaction_Empty_Layout:
                return new EmptyViewHolder(view, context);
            case Resource.Layout.Transaction_Divider_Layout:
                return new DividerViewHolder(view, context);
            // The standard amount layout and its iOS-styled variant share one holder type.
            case Resource.Layout.OrderExpirationDetails_Amount_Layout or Resource.Layout.OrderExpirationDetails_Amount_iOS_Layout:
                return new TransactionOptionAmountViewHolder(view, context);
            default:
                // The base creates its own holder for this view type, and the view inflated above
                // is discarded.
                return base.OnCreateViewHolder(parent, viewType);
        }
    }
}
