using System.Threading.Tasks;

namespace SOLRIRO.Watchlists.Application.Services
{
    /// <summary>
    /// The user's watchlists.
    /// </summary>
    public interface IWatchlistsService
    {
        Task ClearCache();
    }
}
