/*
 * Declares a factory that builds the stop-order presentation object of a cash-equity trade ticket
 * from a market alone.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketCashEquityStopOrderPOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeTicketCashEquityStopOrderPO Create(IMarket market);
    }
}
