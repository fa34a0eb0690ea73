using System.Net.Http;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace SOLRIRO.FenvaRex.Core.RequestModifiers
{
    /// <summary>
    /// Delegating handler that passes requests on while reporting connectivity to the watcher.
    /// </summary>
    public class ConnectionWatchingHttpClientHandler : DelegatingHandler
    {
        private readonly IConnectivityWatcher _connectivityWatcher;

        public ConnectionWatchingHttpClientHandler(IConnectivityWatcher connectivityWatcher, HttpMessageHandler messageHandler) : base(messageHandler)
        {
            _connectivityWatcher = connectivityWatcher;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException)
            {
                // A request that could not reach the server makes the watcher check the network again; with no
                // network the request failed for want of a connection.
                await _connectivityWatcher.RefreshNetworkState();
                if (_connectivityWatcher.CurrentNetworkAccess != NetworkAccess.Internet)
                    throw new CiNoInternetConnectionException();
                throw;
            }
        }
    }
}
