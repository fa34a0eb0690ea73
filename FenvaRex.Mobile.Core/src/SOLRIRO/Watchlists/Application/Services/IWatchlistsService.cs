/*
 * Reads and changes the user's watchlists and their markets. Watchlists are addressed by id, while
 * the move methods take positions in the order GetWatchlists returns.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLRIRO.Watchlists.Application.Models;

namespace SOLRIRO.Watchlists.Application.Services
{
    /// <summary>
    /// The user's watchlists, in the user's order.
    /// </summary>
    public interface IWatchlistsService
    {
        Task<IReadOnlyList<Watchlist>> GetWatchlists();

        Task<Watchlist> CreateWatchlist(string name);

        Task RenameWatchlist(int watchlistId, string name);

        Task DeleteWatchlist(int watchlistId);

        Task MoveWatchlist(int fromIndex, int toIndex);

        Task AddMarket(int watchlistId, int marketId);

        Task RemoveMarket(int watchlistId, int marketId);

        Task MoveMarket(int watchlistId, int fromIndex, int toIndex);

        /// <summary>
        /// Forgets what was read, so the next call reads the stored watchlists again.
        /// </summary>
        Task ClearCache();
    }
}
