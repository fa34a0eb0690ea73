namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// A trade asked for on a market (a market row, a search result): the ticket's market, side and segment.
    /// </summary>
    public interface IMarketNavigateToTradeParams : INavigateToTradeTicketParams
    {
    }
}
