using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.Messages
{
    /// <summary>
    /// The lookups a client loads once after log-on: the cultures and the currencies.
    /// </summary>
    public interface IClientStartupEndpoint
    {
        [Get("/tradingapi/clientstartup")]
        Task<ClientStartupResponseDTO> GetClientStartup(CancellationToken ct = default(CancellationToken));
    }
}
