/*
 * Declares two HTTP calls for a client account: a GET for activation status and a POST that
 * creates a session token.
 */
using System.Threading;
using System.Threading.Tasks;

using Refit;

using SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.ChasingReturns
{
    public interface IChasingReturnsEndpoint
    {
        [Get("/api/v1/Clients/{clientId}")]
        Task<ActivationResponseDTO> GetClientActivationStatus([AliasAs("clientId")] int clientAccountId, CancellationToken ct = default);

        /// <summary>
        /// The account id fills the {clientId} route segment, and the session token is sent as the
        /// platformSessionToken header.
        /// </summary>
        [Post("/api/v1/Clients/{clientId}/Sessions")]
        Task<ChasingReturnsTokenResponseDTO> GetChasingReturnsToken([AliasAs("clientId")] int clientAccountId, [Header("platformSessionToken")] string sessionToken, CancellationToken ct = default);
    }
}
