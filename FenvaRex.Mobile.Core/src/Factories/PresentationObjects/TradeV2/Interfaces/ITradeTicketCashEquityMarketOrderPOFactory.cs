/*
 * Declares a factory that builds the market-order presentation object of a cash-equity trade
 * ticket from a market and the isSelected flag it is given.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketCashEquityMarketOrderPOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeTicketCashEquityMarketOrderPO Create(IMarket market, bool isSelected);
    }
}
