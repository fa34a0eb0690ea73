using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Request
{
    /// <summary>
    /// One page of the ledger between two dates given in Unix seconds; Start is the page number.
    /// </summary>
    [DataContract]
    public class LedgerReportRequestDTO
    {
        [DataMember]
        public int ClientAccountId { get; set; }
        [DataMember]
        public int TradingAccountId { get; set; }
        [DataMember]
        public string SortField { get; set; }
        [DataMember]
        public string SortOrder { get; set; }
        [DataMember]
        public int PageSize { get; set; }
        [DataMember]
        public int Start { get; set; }
        [DataMember]
        public long StartDateSeconds { get; set; }
        [DataMember]
        public long EndDateSeconds { get; set; }
    }
}
