/*
 * Declares a factory that returns the core trade-ticket strategy for a market; callers supply only
 * the IMarket.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Strategies.Interfaces
{
    public interface ITradeTicketCoreStrategyFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeTicketCoreStrategy Create(IMarket market);
    }
}
