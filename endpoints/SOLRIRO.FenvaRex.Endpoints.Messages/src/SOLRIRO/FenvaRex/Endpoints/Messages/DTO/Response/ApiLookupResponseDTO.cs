/*
 * The reply of IMessagesEndpoint.GetLookups: the entries of one lookup, with its culture id and
 * lookup name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response
{
    [DataContract]
    public class ApiLookupResponseDTO
    {
        [DataMember]
        public int CultureId { get; set; }
        [DataMember]
        public string ApiLookupName { get; set; }
        [DataMember]
        public List<ApiLookupDTO> Lookups { get; set; }
    }
}
