/*
 * Adds paging and ordering to the market search request. The base class is also a data contract,
 * so its members serialize alongside these.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request
{
    [DataContract]
    public class ListMarketSearchPaginatedRequestDTO : ListMarketSearchRequestDTO
    {
        [DataMember]
        public int Page
        {
            get;
            set;
        }

        [DataMember]
        public int PageSize
        {
            get;
            set;
        }

        /// <summary>
        /// A free-form string with no checks here; how it maps to a sort column is decided by the
        /// consumer.
        /// </summary>
        [DataMember]
        public string OrderBy
        {
            get;
            set;
        }

        [DataMember]
        public bool AscendingOrder
        {
            get;
            set;
        }
    }
}
