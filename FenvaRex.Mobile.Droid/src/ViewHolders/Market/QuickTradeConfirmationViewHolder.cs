/*
 * Shows a quick-trade confirmation row; all behaviour comes from QuickTradeNonSwipeViewHolder, and
 * only the row background is set here.
 */
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Markets;
using FenvaRex.Mobile.Droid.Adapters.Watchlists;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    public class QuickTradeConfirmationViewHolder : QuickTradeNonSwipeViewHolder
    {
        public QuickTradeConfirmationViewHolder(View itemView, IMvxAndroidBindingContext context, IQuickTransactionAdapter adapter, MarketViewType viewType)
            : base(itemView, context, adapter, viewType)
        {
            // The color is passed by resource name to a project extension method.
            ItemView.SetBackgroundColor("quickTradeCellBackgroundColor");
        }
    }
}
