/*
 * Reply to GetActiveOrders and GetHistoricalOrders, holding a list of execution reports plus the
 * base status fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using SOLRIRO.FenvaRex.Endpoints.DMA.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response
{
    [DataContract]
    public class DMAOrdersResponseDTO : DMAResponseBase
    {
        [DataMember]
        public IList<ExecutionReport> ExecutionReports { get; set; }
    }
}
