namespace FenvaRex.Domain.Interfaces.Plugins
{
    /// <summary>
    /// Reads the account's interesting items (server-side key/value settings).
    /// </summary>
    public interface IInterestingItemsPlugin : IInterestingRetrieveActions
    {
        bool IsHedgeAllowed { get; }

        bool TryGetValue<T>(string key, Guid accountGuid, out T value);
    }
}
