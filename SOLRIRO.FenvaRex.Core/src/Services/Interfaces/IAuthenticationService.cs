/*
 * Declares the trading API session endpoints for Refit, which generates the HTTP calls: log on,
 * two-factor code request and verification, password change and log off. Each [Body] parameter is
 * serialized as the request body, and each optional CancellationToken cancels its call.
 */
using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Core.Constants;
using SOLRIRO.FenvaRex.Core.DTO.Request;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace SOLRIRO.FenvaRex.Core.Services.Interfaces
{
    /// <summary>
    ///     Refit interface for RESTful FenvaRex api calls.
    /// </summary>
    public interface IAuthenticationService
    {
        #region LOG ON & CHANGE PASS & LOG OFF

        /// <summary>
        /// The route comes from ConstantsHolder.LogOnUrl, a v2 path, while the other routes here
        /// are literal strings with no version segment.
        /// </summary>
        [Post(ConstantsHolder.LogOnUrl)]
        Task<ApiLogOnResponseDTO> LogOn([Body] ApiLogOnRequestDTO loginRequest,
            CancellationToken token = new CancellationToken());

        /// <summary>
        /// Refit fills {twoFaToken} from the parameter of the same name; the non-generic Task means
        /// no response body is read.
        /// </summary>
        [Post("/tradingapi/session/2FA/Token/{twoFaToken}/Code")]
        Task RequestTwoFactorCode([Body]ApiTwoFactorCodeRequestDTO dto, string twoFaToken,
            CancellationToken token = new CancellationToken());

        /// <summary>
        /// Returns the same type as LogOn, so a verified code gives a result shaped like a log-on
        /// response.
        /// </summary>
        [Post("/tradingapi/session/2FA/VerifyAuthCode")]
        Task<ApiLogOnResponseDTO> VerifyTwoFactorCode([Body]ApiVerifyTwoFactorCodeRequestDTO dto,
            CancellationToken token = new CancellationToken());

        /// <summary>
        ///     Uses the Session request endpoint to change a users password
        /// </summary>
        /// <param name="changeRequest">the request details</param>
        [Post("/tradingapi/session/changePassword")]
        Task<ApiChangePasswordResponseDTO> ChangePassword([Body] ApiChangePasswordRequestDTO changeRequest,
            CancellationToken token = new CancellationToken());

        [Post("/tradingapi/session/deleteSession")]
        Task<ApiLogOffResponseDTO> LogOff([Body] ApiDeleteSessionRequestDTO logoutRequest,
            CancellationToken token = new CancellationToken());
        #endregion
    }
}
