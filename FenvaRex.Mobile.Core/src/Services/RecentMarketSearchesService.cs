/*
 * Keeps each user's most recently searched market ids in the shared Settings.LastSearchedMarkets
 * dictionary, keyed by the lowercased username. Each method reads the whole dictionary, changes
 * only the current user's entry and, when something changed, assigns the dictionary back. Every
 * method does nothing, or returns an empty array, when no user or username is available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Storage;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    #pragma warning disable S101
    public class RecentMarketSearchesService : IRecentMarketSearchesService
    {
        /// <summary>
        /// Both the stored list and the returned array are capped at this count.
        /// </summary>
        private const int MaxCountOfMarketsVisibleOnRecentSearches = 5;

        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecentMarketSearchesService(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        /// <summary>
        /// Puts the market first in the current user's recent searches (moving it there when
        /// already listed) and keeps at most MaxCountOfMarketsVisibleOnRecentSearches entries.
        /// Without a user nothing is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMarketSearch(int marketId)
        {
            var key = GetUserKey();
            if (key == null)
            {
                return;
            }

            // The dictionary is created on the first add when Settings holds none.
            var all = Settings.LastSearchedMarkets ?? new Dictionary<string, List<int>>();
            if (!all.TryGetValue(key, out var markets) || markets == null)
            {
                markets = new List<int>();
            }

            // Example with [7,3,9,1,4]: adding 9 gives [9,7,3,1,4], with no trim. Adding 8 gives
            // [8,7,3,9,1,4], and RemoveRange(5,1) trims it to [8,7,3,9,1].
            markets.Remove(marketId);
            markets.Insert(0, marketId);
            if (markets.Count > MaxCountOfMarketsVisibleOnRecentSearches)
            {
                markets.RemoveRange(MaxCountOfMarketsVisibleOnRecentSearches, markets.Count - MaxCountOfMarketsVisibleOnRecentSearches);
            }

            all[key] = markets;
            // The whole dictionary is assigned back so the Settings setter receives the updated
            // list.
            Settings.LastSearchedMarkets = all;
        }

        /// <summary>
        /// The current user's recent market ids, newest first; empty without a user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int[] GetRecentMarketSearches()
        {
            var key = GetUserKey();
            if (key == null)
            {
                return Array.Empty<int>();
            }

            var all = Settings.LastSearchedMarkets;
            // Take keeps the result at five ids even if a longer list was stored.
            return all != null && all.TryGetValue(key, out var markets) && markets != null
                ? markets.Take(MaxCountOfMarketsVisibleOnRecentSearches).ToArray()
                : Array.Empty<int>();
        }

        /// <summary>
        /// Forgets the current user's recent searches; other users' lists stay.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            var key = GetUserKey();
            var all = Settings.LastSearchedMarkets;
            // Remove returns false when the user has no entry, so nothing is written back in that
            // case.
            if (key == null || all == null || !all.Remove(key))
            {
                return;
            }

            Settings.LastSearchedMarkets = all;
        }

        /// <summary>
        /// Lowercasing with the invariant culture makes "Alice" and "alice" share one list.
        /// </summary>
        private string GetUserKey() =>
            _userRepository.TryGetUser(out var user) && !string.IsNullOrEmpty(user?.Username)
                ? user.Username.ToLowerInvariant()
                : null;
    }
}
