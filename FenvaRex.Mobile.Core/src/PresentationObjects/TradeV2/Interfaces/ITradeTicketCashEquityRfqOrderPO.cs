/*
 * A cash-equity RFQ order type that also presents market working hours. It adds only a read-only
 * quantity.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketCashEquityRfqOrderPO : ITradeTicketCashEquityOrderTypePOBase, IMarketWorkingHoursPresenter
    {
        /// <summary>
        /// Nullable, so consumers must handle a missing quantity as null rather than zero.
        /// </summary>
        decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
