/*
 * Builds a cash-equity stop order ticket by handing the title, selection, order summary,
 * stop-limit services and expiration option straight to the base constructor; this part keeps no
 * state of its own.
 */
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityStopOrderPO
    {
        public TradeTicketCashEquityStopOrderPO(string title, bool selected, ICashEquityOrderSummaryV2PO orderSummaryV2PO, StopLimitOrderServices services,
            IOrderExpirationTypeOption orderExpirationTypeOption)
            : base(title, selected, orderSummaryV2PO, services, orderExpirationTypeOption)
        {
        }
    }
}
