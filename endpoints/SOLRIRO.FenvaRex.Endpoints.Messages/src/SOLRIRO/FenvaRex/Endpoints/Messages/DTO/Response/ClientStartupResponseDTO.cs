/*
 * The reply of IClientStartupEndpoint.GetClientStartup: the cultures, each with its Code, and the
 * currencies as plain lookups.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response
{
    [DataContract]
    public class ClientStartupResponseDTO
    {
        [DataMember]
        public List<ApiCultureLookupDTO> Cultures { get; set; }
        [DataMember]
        public List<ApiLookupDTO> Currencies { get; set; }
    }
}
