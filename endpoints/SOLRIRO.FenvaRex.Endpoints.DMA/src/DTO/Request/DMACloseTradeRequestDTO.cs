/*
 * Body for CloseTrade, which posts to the trade-order route rather than a DMA one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Request
{
    [DataContract]
    public class DMACloseTradeRequestDTO
    {
        [DataMember]
        public int MarketId { get; set; }

        /// <summary>
        /// A plain string here, not the Direction enum the DMA order types use, so it is sent
        /// exactly as set.
        /// </summary>
        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public IList<int> Close { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public decimal BidPrice { get; set; }

        [DataMember]
        public string AuditId { get; set; }

        [DataMember]
        public decimal OfferPrice { get; set; }

        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public string Reference { get; set; }
    }
}
