using System.Net.Http;
using SOLRIRO.FenvaRex.Core.Factories;

namespace FenvaRex.Host
{
    /// <summary>
    /// The REST clients' handler on this machine: .NET's own.
    /// </summary>
    public class HostClientHandlerProvider : IPlatformClientHandlerProvider
    {
        public HttpMessageHandler Handler => new HttpClientHandler();
    }
}
