/*
 * Builds the pages of trade ticket order cards. GetItemViewType maps each order presentation
 * object to a layout id. Cash-equity market and RFQ orders switch to
 * trade_ticket_market_order_card when their market-working-hours object is present.
 * OnCreateViewHolder creates the matching holder, and the optional callback given at construction
 * is passed to every card holder. The empty-ticket layout and any other type get a plain
 * MvxRecyclerViewHolder.
 */
using System;

using Android.Content;
using Android.Views;

using AndroidX.RecyclerView.Widget;

using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Transactions.TradeV2;

using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

using SOLRIRO.Markets.Contracts.PresentationObjects;
using SOLRIRO.TradeTicketV2.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Adapters.Transactions.TradeV2
{
    public class TradeTicketViewPagerAdapter : CiViewPagerAdapterBase
    {
        /// <summary>
        /// Null when the caller omits it; it is passed on to the holders unchanged.
        /// </summary>
        private readonly Action _viewHolderInflateFinishedAction;

        public TradeTicketViewPagerAdapter(Context context, IMvxAndroidBindingContext bindingContext, int initializeSelectedTabIndex, Action viewHolderInflateFinishedAction = null) : base(context, bindingContext, initializeSelectedTabIndex)
        {
            _viewHolderInflateFinishedAction = viewHolderInflateFinishedAction;
        }

        protected TradeTicketViewPagerAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override int GetItemViewType(object forItemObject)
        {
            switch (forItemObject)
            {
                // Crypto market orders are tested first, so an item that is also a cash-equity
                // order takes the crypto card.
                case ITradeTicketCryptoMarketOrderPO _:
                    return Resource.Layout.trade_ticket_crypto_market_order_card;

                case ITradeTicketCashEquityMarketOrderPO _:
                    // Cash-equity market orders reuse the crypto card layout unless working-hours
                    // data sends them to the closed-market card.
                    return GetTradeCellResourceId(forItemObject, Resource.Layout.trade_ticket_crypto_market_order_card);

                case ITradeTicketCashEquityStopLimitOrderPOBase _:
                    return Resource.Layout.trade_ticket_stop_order_card;
                
                case ITradeTicketCashEquityRfqOrderPO _:
                    return GetTradeCellResourceId(forItemObject, Resource.Layout.trade_ticket_rfq_order_card);

                case IEmptyTradeTicketOrderPO _:
                    // asyncviewholder_row has no case in OnCreateViewHolder, so empty tickets get
                    // a plain MvxRecyclerViewHolder.
                    return Resource.Layout.asyncviewholder_row;

                default:
                    // Unlisted types and null throw.
                    throw new NotImplementedException();
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var view = InflateViewForHolder(parent, viewType, context);

            switch (viewType)
            {
                case Resource.Layout.trade_ticket_crypto_market_order_card:
                    return new TradeTicketMarketOrderViewHolder(view, context, Context, viewType, _viewHolderInflateFinishedAction);

                case Resource.Layout.trade_ticket_stop_order_card:
                    return new TradeTicketStopOrderViewHolder(view, context, Context, viewType, _viewHolderInflateFinishedAction);

                case Resource.Layout.trade_ticket_rfq_order_card:
                    return new TradeTicketRfqOrderViewHolder(view, context, Context, viewType, _viewHolderInflateFinishedAction);
                
                case Resource.Layout.trade_ticket_market_order_card:
                    // Only reached through GetTradeCellResourceId, for cash-equity market and RFQ
                    // orders.
                    return new TradeTicketClosedMarketViewHolder(view, context, Context, viewType, _viewHolderInflateFinishedAction);

                default:
                    return new MvxRecyclerViewHolder(view, context);
            }
        }

        private int GetTradeCellOrClosedMarketCellResourceId(object item, int tradeCellId)
        {
            // An item that does not implement IMarketWorkingHoursPresenter casts to null, and the
            // null-conditional check then keeps the given trade cell. For example, an RFQ order
            // with MarketWorkingHoursPO null stays on trade_ticket_rfq_order_card; with it set, it
            // gets trade_ticket_market_order_card.
            var marketWorkingHoursCarrier = item as IMarketWorkingHoursPresenter;
            if (marketWorkingHoursCarrier?.MarketWorkingHoursPO == null)
            {
                return tradeCellId;
            }

            return  Resource.Layout.trade_ticket_market_order_card;
        }

        private int GetTradeCellResourceId(object item, int tradeCellId)
        {
            // The result is the closed-market layout when the helper chose it, otherwise the trade
            // cell id given by the caller.
            var closedMarketCell = GetTradeCellOrClosedMarketCellResourceId(item, tradeCellId);
            if (!closedMarketCell.Equals(tradeCellId))
            {
                return closedMarketCell;
            }
            return tradeCellId;
        }
    }
}
