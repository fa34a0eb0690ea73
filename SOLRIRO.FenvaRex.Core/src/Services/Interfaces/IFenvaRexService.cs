using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace SOLRIRO.FenvaRex.Core.Services.Interfaces
{
    public interface IFenvaRexService
    {
        Task<ApiLogOnResponseDTO> LogInAsync(string deviceId, string username, string password,
            CancellationToken cancellationToken);

        Task<bool> GetConnectionStatus();

        Task RequestTwoFactorCodeAsync(string twoFaToken, int contactId, CancellationToken cancellationToken);

        Task<ApiLogOnResponseDTO> VerifyTwoFactorCodeAsync(string twoFaToken, string code, CancellationToken cancellationToken);

        Task<ApiChangePasswordResponseDTO> ChangePasswordAsync(string username, string password, string newPassword, CancellationToken cancellationToken);

        /// <summary>
        /// Called by a switch of linked account with the session it leaves: a session an earlier
        /// switch left, and no longer held, is ended on the server.
        /// </summary>
        Task RemoveIxviVioSessionIfRequired(string sessionId);
    }
}
