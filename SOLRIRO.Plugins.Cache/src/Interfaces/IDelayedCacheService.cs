using System;
using System.Threading;
using System.Threading.Tasks;

namespace SOLRIRO.Plugins.Cache.Interfaces
{
    /// <summary>
    /// Cache that answers from storage at once and refreshes from the source behind the caller.
    /// </summary>
    public interface IDelayedCacheService<T> : IDisposable
        where T : class
    {
        event EventHandler<T> DataUpdated;

        Task<T> GetData(CancellationToken token);

        void InvalidateCache();
    }
}
