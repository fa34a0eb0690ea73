/*
 * Market search request whose boolean flags choose the matched fields (code or name), the product
 * types (spread, CFD, binary) and whether options are included. Paginated and tag-filtered
 * requests derive from it.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request
{
    [DataContract]
    public class ListMarketSearchRequestDTO
    {
        /// <summary>
        /// Every flag is a plain bool, so any flag left out of a payload deserializes as false.
        /// </summary>
        [DataMember]
        public bool SearchByMarketCode
        {
            get;
            set;
        }

        [DataMember]
        public bool SearchByMarketName
        {
            get;
            set;
        }

        [DataMember]
        public bool SpreadProductType
        {
            get;
            set;
        }

        [DataMember]
        public bool CfdProductType
        {
            get;
            set;
        }

        [DataMember]
        public bool BinaryProductType
        {
            get;
            set;
        }

        [DataMember]
        public bool IncludeOptions
        {
            get;
            set;
        }

        /// <summary>
        /// The search text; the flags above decide which market fields it is matched against.
        /// </summary>
        [DataMember]
        public string Query
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an absent account stays null instead of 0.
        /// </summary>
        [DataMember]
        public int? TradingAccountId
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the tag search's nullable cap, this is a plain int, so omitting it yields 0.
        /// </summary>
        [DataMember]
        public int MaxResults
        {
            get;
            set;
        }

        [DataMember]
        public bool UseMobileShortName
        {
            get;
            set;
        }
    }
}
