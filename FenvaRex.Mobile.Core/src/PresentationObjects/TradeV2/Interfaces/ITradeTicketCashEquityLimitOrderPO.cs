namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// The cash-equity limit order type of the trade ticket.
    /// </summary>
    public interface ITradeTicketCashEquityLimitOrderPO : ITradeTicketCashEquityStopLimitOrderPOBase
    {
    }
}
