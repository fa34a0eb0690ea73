/*
 * A key and value pair of text, one entry of
 * ApiClientApplicationMessageTranslationResponseDTO.Translations.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Messages.DTO
{
    [DataContract]
    public class ApiClientApplicationMessageTranslationDTO
    {
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
