namespace FenvaRex.Domain.Adapter.Strategies.Interfaces
{
    /// <summary>
    /// The OrderHistory fetching strategy the context picks for this type of user.
    /// </summary>
    public interface IFetchingOrderHistoryDefaultUserStrategy : IFetchingOrderHistoryStrategy
    {
    }
}
