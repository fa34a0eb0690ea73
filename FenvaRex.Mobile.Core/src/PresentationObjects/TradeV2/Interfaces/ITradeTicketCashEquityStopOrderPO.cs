/*
 * Marks stop orders as cash-equity stop-limit order types, without adding any members.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketCashEquityStopOrderPO : ITradeTicketCashEquityStopLimitOrderPOBase
    {
    }
}
