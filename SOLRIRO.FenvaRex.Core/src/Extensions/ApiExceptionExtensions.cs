/*
 * Reads the body of a Refit ApiException and deserializes it into the API's error response DTO.
 */
using System;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace SOLRIRO.FenvaRex.Core.Extensions
{
    public static class ApiExceptionExtensions
    {
        /// <summary>
        /// The await does not catch anything, so deserialization failures reach the caller.
        /// </summary>
        public static async Task<ApiErrorResponseDTO> GetContentAsApiErrorResponseDTO(this ApiException exception)
        {
            return await exception.GetContentAsAsync<ApiErrorResponseDTO>();
        }
    }
}
