namespace FenvaRex.Domain.Adapter.Strategies.Interfaces
{
    /// <summary>
    /// The TradeHistory fetching strategy the context picks for this type of user.
    /// </summary>
    public interface IFetchingTradeHistoryCashEquityUserStrategy : IFetchingTradeHistoryStrategy
    {
    }
}
