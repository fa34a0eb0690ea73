namespace FenvaRex.Domain.Adapter.Strategies.Interfaces
{
    /// <summary>
    /// The Positions fetching strategy the context picks for this type of user.
    /// </summary>
    public interface IFetchingPositionsCryptoUserStrategy : IFetchingPositionsStrategy
    {
    }
}
