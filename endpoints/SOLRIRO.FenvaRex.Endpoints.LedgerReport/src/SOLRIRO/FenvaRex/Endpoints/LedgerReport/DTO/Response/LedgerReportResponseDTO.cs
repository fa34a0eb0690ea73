/*
 * Ledger report reply: a list of LedgerReportResultsPageDTO lines plus an int
 * TotalNumberOfResults, both DataContract members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Response
{
    [DataContract]
    public class LedgerReportResponseDTO
    {
        [DataMember]
        public List<LedgerReportResultsPageDTO> LedgerReportResults { get; set; }
        [DataMember]
        public int TotalNumberOfResults { get; set; }
    }
}
