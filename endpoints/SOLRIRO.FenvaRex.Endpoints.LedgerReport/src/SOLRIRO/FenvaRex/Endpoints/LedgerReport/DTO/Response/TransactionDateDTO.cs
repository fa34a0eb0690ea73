using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Response
{
    /// <summary>
    /// Timestamp as Seconds (or milliseconds, by digit count) since the Unix epoch plus Nanos.
    /// </summary>
    [DataContract]
    public class TransactionDateDTO
    {
        [DataMember]
        public long Seconds { get; set; }
        [DataMember]
        public int Nanos { get; set; }
    }
}
