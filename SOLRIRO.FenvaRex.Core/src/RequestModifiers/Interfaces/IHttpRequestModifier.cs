/*
 * Asynchronously changes an outgoing HttpRequestMessage and returns the request that should be
 * sent.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace SOLRIRO.FenvaRex.Core.RequestModifiers.Interfaces
{
    public interface IHttpRequestModifier
    {
        Task<HttpRequestMessage> ModifyRequest(HttpRequestMessage request);
    }
}
