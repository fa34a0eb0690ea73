namespace FenvaRex.Domain.Adapter.Strategies.Interfaces
{
    /// <summary>
    /// The Orders fetching strategy the context picks for this type of user.
    /// </summary>
    public interface IFetchingOrdersCashEquityUserStrategy : IFetchingOrdersStrategy
    {
    }
}
