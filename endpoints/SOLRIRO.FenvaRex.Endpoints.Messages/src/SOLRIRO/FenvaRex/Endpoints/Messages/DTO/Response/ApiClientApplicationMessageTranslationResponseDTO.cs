/*
 * The reply of IMessagesEndpoint.GetInterestingItemsAsync: the translations as an array of key and
 * value pairs.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response
{
    [DataContract]
    public class ApiClientApplicationMessageTranslationResponseDTO
    {
        [DataMember]
        public ApiClientApplicationMessageTranslationDTO[] Translations { get; set; }
    }
}
