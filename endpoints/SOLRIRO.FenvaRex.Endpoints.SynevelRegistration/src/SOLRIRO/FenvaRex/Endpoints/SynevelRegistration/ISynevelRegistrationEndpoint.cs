using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.SynevelRegistration
{
    /// <summary>
    /// The push registration of this device: its token registered, replaced or dropped.
    /// </summary>
    public interface ISynevelRegistrationEndpoint
    {
        [Post("/Recipient/RegisterDevice")]
        Task<ApiErrorResponseDTO> Register([Body] RegistrationRequest request);

        [Post("/Recipient/UpdateToken")]
        Task<ApiErrorResponseDTO> UpdateToken([Body] RegistrationUpdateTokenRequest request);

        [Post("/Recipient/UnRegisterDevice")]
        Task<ApiErrorResponseDTO> Unregister([Body] RegistrationUpdateTokenRequest request);
    }
}
