/*
 * Declares two POST calls that Refit turns into requests, each sending its DTO as the body to a
 * relative route and returning ApiErrorResponseDTO. The token defaults to none, so callers may
 * omit it.
 */
using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Core.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.SynevelRegistration.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.SynevelRegistration
{
    public interface ISynevelRegistrationService
    {
        [Post("/Recipient/Register")]
        Task<ApiErrorResponseDTO> RegisterClient([Body] SynevelRegistrationRequestDTO registrationRequest, CancellationToken ct = default(CancellationToken));

        [Post("/Recipient/UnRegister")]
        Task<ApiErrorResponseDTO> UnregisterClient([Body] SynevelUnregistrationRequestDTO unregistrationRequest, CancellationToken ct = default(CancellationToken));
    }
}
