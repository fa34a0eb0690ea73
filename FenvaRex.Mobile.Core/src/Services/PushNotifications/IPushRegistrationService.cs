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

        /// <summary>
        /// Hands the callback to the device's push provider, which calls it with each new token.
        /// </summary>
        Task RegisterForOsPushTokensAsync(System.Action<string> onNewToken);

        /// <summary>
        /// Registers the device (of the given model) for pushes under the token.
        /// </summary>
        Task<ApiErrorResponseDTO> RegisterPushDeviceAsync(string model, string pushToken);

        /// <summary>
        /// Tells the user that pushes could not be set up.
        /// </summary>
        void ShowFailureToRegisterPushNotifications();
    }
}
