/*
 * Declares a factory that maps a MarketStatusSummary value onto the IMarketStatusPO shown on the
 * trade ticket.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketMarketStatusPOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMarketStatusPO Create(MarketStatusSummary marketStatusSummary);
    }
}
