using System.Net.Http;
using SOLRIRO.FenvaRex.Common;

namespace SOLRIRO.FenvaRex.Core.RequestModifiers
{
    /// <summary>
    /// Delegating handler that passes requests on while reporting connectivity to the watcher.
    /// </summary>
    public class ConnectionWatchingHttpClientHandler : DelegatingHandler
    {
        private readonly IConnectivityWatcher _connectivityWatcher;
    }
}
