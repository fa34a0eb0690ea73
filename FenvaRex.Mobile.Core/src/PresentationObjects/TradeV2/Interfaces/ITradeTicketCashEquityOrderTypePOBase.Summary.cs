/*
 * Adds to the cash-equity order-type PO the summary it shows and the market statuses it lists as
 * tradeable.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public partial interface ITradeTicketCashEquityOrderTypePOBase : ITradeTicketOrderTypePOBase, ICollectionItem
    {
        /// <summary>
        /// Typed as ICashEquityOrderSummaryV2PO, so callers reach the cost lines and UpdateCosts
        /// without casting.
        /// </summary>
        ICashEquityOrderSummaryV2PO OrderSummaryPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        MarketStatusSummary[] TradeableMarketStatuses
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
