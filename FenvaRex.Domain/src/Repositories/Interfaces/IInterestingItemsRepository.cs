using FenvaRex.Domain.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Cache of interesting items, keyed by string and scoped by account operator.
    /// </summary>
    public interface IInterestingItemsRepository : ICachedDataContainer, IInterestingRetrieveActions
    {
        /// <summary>
        /// Whether Interesting Items were populated in the cache or not.
        /// </summary>
        bool AreInterestingItemsLoaded { get; }

        /// <summary>
        /// The watchlist tooltips are not shown while the IsToolTipSuppressed item is true.
        /// </summary>
        bool IsToolTipSuppressed { get; }
        IList<string> GetKeys();
        /// <summary>
        /// The bool result tells whether loading succeeded; AreInterestingItemsLoaded shows the
        /// cache state.
        /// </summary>
        Task<bool> LoadInterestingItems();
        Task<string> GetInterestingItem(string interestingItem, int accountOperatorId);
        /// <summary>
        /// Adds the given key and value pairs to the cache under this account operator.
        /// </summary>
        void AddInterestingItemsToCache(Dictionary<string, string> translationKeyValuePairs, int accountOperatorId);
    }
}
