/*
 * Reply to CancelOrder; it adds the cancel outcome, reject reason and the cancelled order's
 * execution report to the status fields inherited from DMAResponseBase.
 */
using System.Runtime.Serialization;

using SOLRIRO.FenvaRex.Endpoints.DMA.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response
{
    [DataContract]
    public class DMACancelledOrderResponseDTO : DMAResponseBase
    {
        [DataMember]
        public string CancelClientOrderId { get; set; }

        [DataMember]
        public bool CancelSuccess { get; set; }

        [DataMember]
        public int CancelRejectReason { get; set; }

        [DataMember]
        public string CancelRejectReasonText { get; set; }

        [DataMember]
        public ExecutionReport CancelledExecutionReport { get; set; }
    }
}
