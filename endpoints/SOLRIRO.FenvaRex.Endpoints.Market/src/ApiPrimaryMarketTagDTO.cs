/*
 * Market tag that also carries a list of child tags, which is null when absent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiPrimaryMarketTagDTO: ApiMarketTagDTO
    {
        [DataMember]
        public List<ApiMarketTagDTO> Children { get; set; }
    }
}
