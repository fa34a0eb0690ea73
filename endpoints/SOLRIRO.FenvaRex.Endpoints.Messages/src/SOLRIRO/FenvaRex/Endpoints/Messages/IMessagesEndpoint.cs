using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.Messages
{
    /// <summary>
    /// System lookups (reasons, currencies, cultures...) and the client application's message
    /// translations.
    /// </summary>
    public interface IMessagesEndpoint
    {
        /// <summary>
        /// Lookup entries of one lookup type, translated for the culture.
        /// </summary>
        [Get("/tradingapi/message/lookup")]
        Task<ApiLookupResponseDTO> GetLookups(int lookupEntityId, int cultureId, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Key/value translations configured for the client application and account operator.
        /// </summary>
        [Get("/tradingapi/message/clientapplicationmessagetranslation")]
        Task<ApiClientApplicationMessageTranslationResponseDTO> GetInterestingItemsAsync(int clientApplicationId, int accountOperatorId, CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// The anti-money-laundering messages due to the signed-in client.
        /// </summary>
        [Get("/tradingapi/message/amlmessages")]
        Task<List<DTO.ApiAmlMessageDTO>> GetAmlMessages(CancellationToken ct = default(CancellationToken));
    }
}
