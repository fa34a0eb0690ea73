/*
 * Carries one tag-filtered market search in a single flat request. Boolean flags choose which
 * fields to match (code or name) and which product types to include. The nullable fields may be
 * omitted, while omitted plain fields take their default values.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request
{
    [DataContract]
    public class FullSearchWithTagsRequestDTO
    {
        [DataMember]
        public string Query { set; get; }

        [DataMember]
        public int TagId { set; get; }

        [DataMember]
        public bool SearchByMarketCode { set; get; }

        [DataMember]
        public bool SearchByMarketName { set; get; }

        [DataMember]
        public bool SpreadProductType { set; get; }

        [DataMember]
        public bool CfdProductType { set; get; }

        [DataMember]
        public bool BinaryProductType { set; get; }

        [DataMember]
        public bool IncludeOptions { set; get; }

        /// <summary>
        /// Nullable, so a request that leaves it out arrives as null rather than 0.
        /// </summary>
        [DataMember]
        public int? MaxResults { set; get; }

        [DataMember]
        public bool UseMobileShortName { set; get; }

        [DataMember]
        public int? TradingAccountId { get; set; }

        /// <summary>
        /// Non-nullable, so an omitted value deserializes as 0.
        /// </summary>
        [DataMember]
        public int ClientAccountId { get; set; }
  }
}
