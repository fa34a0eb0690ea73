namespace FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces
{
    /// <summary>
    /// The trade ticket's logic for a cash-equity market.
    /// </summary>
    public interface ITradeTicketCoreCashEquityStrategy : ITradeTicketCoreStrategy
    {
    }
}
