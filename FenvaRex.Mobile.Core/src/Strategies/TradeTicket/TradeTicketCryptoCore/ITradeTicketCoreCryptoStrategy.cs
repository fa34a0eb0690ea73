using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket.TradeTicketCryptoCore
{
    /// <summary>
    /// The trade ticket's logic for a crypto market.
    /// </summary>
    public interface ITradeTicketCoreCryptoStrategy : ITradeTicketCoreStrategy
    {
    }
}
