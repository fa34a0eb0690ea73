using System.Threading.Tasks;

using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace FenvaRex.Mobile.Core.Services.PushNotifications
{
    public interface IPushRegistrationService
    {
        /// <summary>
        /// Returns an error response object; callers must inspect it, since failure is not thrown.
        /// </summary>
        Task<ApiErrorResponseDTO> Register(string pushToken);

        Task<ApiErrorResponseDTO> Unregister(string pushToken);
    }
}
