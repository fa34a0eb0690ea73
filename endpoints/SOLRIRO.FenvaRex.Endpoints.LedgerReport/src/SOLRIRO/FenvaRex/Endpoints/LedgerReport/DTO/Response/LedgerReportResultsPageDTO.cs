/*
 * Element type of LedgerReportResponseDTO.LedgerReportResults. Its timestamp is a nested
 * TransactionDateDTO, not a DateTime.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Response
{
    /// <summary>
    /// One ledger line.
    /// </summary>
    [DataContract]
    public class LedgerReportResultsPageDTO
    {
        /// <summary>
        /// Amount is a binary double, unlike the decimal amounts in ApiMargins.
        /// </summary>
        [DataMember]
        public double Amount { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Narrative { get; set; }
        [DataMember]
        public string OrderId { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public TransactionDateDTO TransactionDate { get; set; }
    }
}
