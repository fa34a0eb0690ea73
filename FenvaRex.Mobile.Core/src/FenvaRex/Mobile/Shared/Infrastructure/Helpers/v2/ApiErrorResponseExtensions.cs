/*
 * Reads a log-in error response as unauthorized only when its HTTP status is 401. A null response
 * gives false. The result comes as an already completed task.
 */
using System.Net;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2
{
    public static class ApiErrorResponseExtensions
    {
        /// <summary>
        /// The server refused the log-in's credentials.
        /// </summary>
        public static Task<bool> IsLoginFailedUnauthorized(this ApiErrorResponseDTO response) =>
            Task.FromResult(response?.HttpStatus == (int)HttpStatusCode.Unauthorized);
    }
}
