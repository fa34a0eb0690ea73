using System.Threading.Tasks;

namespace SOLRIRO.Watchlists.Application.Services
{
    /// <summary>
    /// The user's watchlists. The tree has no watchlist storage or endpoint, so none is cached and
    /// there is nothing to clear.
    /// </summary>
    public class WatchlistsService : IWatchlistsService
    {
        public Task ClearCache() => Task.CompletedTask;
    }
}
