/*
 * Declares a factory that turns a market into the limit-order presentation object of a cash-equity
 * trade ticket.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketCashEquityLimitOrderPOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeTicketCashEquityLimitOrderPO Create(IMarket market);
    }
}
