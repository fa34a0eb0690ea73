/*
 * Every method goes through Load, which returns the same cached list. The method edits that list
 * in place and then calls Save, which writes the whole list back under one key. Only changes to a
 * watchlist's markets, including deleting a watchlist that held markets, are followed by messages,
 * and these are sent after the save. Ids are looked up with Find, so an unknown id throws before
 * anything is saved.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using SOLRIRO.Watchlists.Application.Messages;
using SOLRIRO.Watchlists.Application.Models;

namespace SOLRIRO.Watchlists.Application.Services
{
    /// <summary>
    /// The user's watchlists, kept as one client preference on the server (a JSON list of the
    /// watchlists, each with its markets' ids) and cached after the first read. A market added to
    /// or removed from a watchlist is told through MarketOnWatchlistChangedMessage.
    /// </summary>
    public class WatchlistsService : IWatchlistsService
    {
        /// <summary>
        /// The single key under which the whole JSON list is read and written.
        /// </summary>
        public const string WatchlistsPreferenceKey = "WATCHLISTS";

        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// Null until Load first runs and again after ClearCache; otherwise it is the one list
        /// every method edits.
        /// </summary>
        private List<Watchlist> _watchlists;

        public WatchlistsService(IClientPreferencesRepository clientPreferencesRepository, IMvxMessenger messenger)
        {
            _clientPreferencesRepository = clientPreferencesRepository;
            _messenger = messenger;
        }

        /// <summary>
        /// ToList copies the list, so changes to the returned list don't reach the cache; the
        /// Watchlist objects in it are still the cached ones.
        /// </summary>
        public async Task<IReadOnlyList<Watchlist>> GetWatchlists() => (await Load().ConfigureAwait(false)).ToList();

        public async Task<Watchlist> CreateWatchlist(string name)
        {
            var watchlists = await Load().ConfigureAwait(false);
            // The new id is one more than the highest: ids 1 and 4 give 5, and an empty list gives
            // DefaultIfEmpty's 0, so 1.
            var watchlist = new Watchlist { Id = watchlists.Select(w => w.Id).DefaultIfEmpty().Max() + 1, Name = name };
            watchlists.Add(watchlist);
            await Save().ConfigureAwait(false);
            return watchlist;
        }

        public async Task RenameWatchlist(int watchlistId, string name)
        {
            (await Find(watchlistId).ConfigureAwait(false)).Name = name;
            await Save().ConfigureAwait(false);
        }

        public async Task DeleteWatchlist(int watchlistId)
        {
            var watchlist = await Find(watchlistId).ConfigureAwait(false);
            // Find has already loaded the cache, so the field is set here.
            _watchlists.Remove(watchlist);
            await Save().ConfigureAwait(false);
            // One message is sent per market the deleted watchlist held, after the save.
            foreach (var marketId in watchlist.MarketIds)
                _messenger.Publish(new MarketOnWatchlistChangedMessage(this, watchlistId, marketId));
        }

        public async Task MoveWatchlist(int fromIndex, int toIndex)
        {
            Move(await Load().ConfigureAwait(false), fromIndex, toIndex);
            await Save().ConfigureAwait(false);
        }

        public async Task AddMarket(int watchlistId, int marketId)
        {
            var watchlist = await Find(watchlistId).ConfigureAwait(false);
            // A market already on the watchlist is neither saved again nor announced.
            if (watchlist.MarketIds.Contains(marketId))
                return;
            watchlist.MarketIds.Add(marketId);
            await Save().ConfigureAwait(false);
            _messenger.Publish(new MarketOnWatchlistChangedMessage(this, watchlistId, marketId));
        }

        public async Task RemoveMarket(int watchlistId, int marketId)
        {
            // List.Remove returns false when the market was not on the watchlist; then nothing is
            // saved or published.
            if (!(await Find(watchlistId).ConfigureAwait(false)).MarketIds.Remove(marketId))
                return;
            await Save().ConfigureAwait(false);
            _messenger.Publish(new MarketOnWatchlistChangedMessage(this, watchlistId, marketId));
        }

        public async Task MoveMarket(int watchlistId, int fromIndex, int toIndex)
        {
            Move((await Find(watchlistId).ConfigureAwait(false)).MarketIds, fromIndex, toIndex);
            await Save().ConfigureAwait(false);
        }

        public Task ClearCache()
        {
            _watchlists = null;
            return Task.CompletedTask;
        }

        private async Task<List<Watchlist>> Load()
        {
            if (_watchlists != null)
                return _watchlists;
            var preference = await _clientPreferencesRepository.Get<string>(WatchlistsPreferenceKey).ConfigureAwait(false);
            // A missing preference or an empty value starts an empty list; otherwise the JSON
            // written by Save is read back.
            return _watchlists = string.IsNullOrEmpty(preference?.Value)
                ? new List<Watchlist>()
                : JsonConvert.DeserializeObject<List<Watchlist>>(preference.Value);
        }

        private async Task<Watchlist> Find(int watchlistId) =>
            (await Load().ConfigureAwait(false)).Single(w => w.Id == watchlistId);

        /// <summary>
        /// Writes the whole cached list, not just the watchlist that changed.
        /// </summary>
        private Task<bool> Save() => _clientPreferencesRepository.Save(WatchlistsPreferenceKey, JsonConvert.SerializeObject(_watchlists));

        private static void Move<T>(List<T> items, int fromIndex, int toIndex)
        {
            // The item is removed and then inserted: [a, b, c] moved from 0 to 2 gives [b, c, a],
            // so toIndex is a position in the list after the removal.
            var item = items[fromIndex];
            items.RemoveAt(fromIndex);
            items.Insert(toIndex, item);
        }
    }
}
