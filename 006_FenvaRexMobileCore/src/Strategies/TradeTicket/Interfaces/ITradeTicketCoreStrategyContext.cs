using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces
{
    public interface ITradeTicketCoreStrategyContext : ITradeTicketCoreStrategy
    {
        /// <summary>
        /// Picks the strategy for the given market; call it before any other member.
        /// </summary>
        void SetStrategy(IMarket market);
    }
}
