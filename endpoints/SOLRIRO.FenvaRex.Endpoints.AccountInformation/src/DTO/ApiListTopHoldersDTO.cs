/*
 * Groups one market's top holders under its id; Users is null until set.
 */
using Refit;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO
{
    [DataContract]
    public class ApiListTopHoldersDTO
    {
        /// <summary>
        /// Refit writes this property as MarketID in query or form fields.
        /// </summary>
        [AliasAs("MarketID")]
        [DataMember]
        public int MarketId { get; set; }
        [DataMember]
        public IList<ApiTopHolderDTO> Users { get; set; }

        public ApiListTopHoldersDTO()
        {
        }
    }
}
