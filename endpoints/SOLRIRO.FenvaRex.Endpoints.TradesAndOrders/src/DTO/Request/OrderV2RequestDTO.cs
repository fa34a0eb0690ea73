/*
 * Body for the v2 PlaceOrder call: one envelope of account, market, quote and audit fields around
 * a list of OrderV2RequestItemDTO entries. Some ids exist at both levels, since each item also has
 * its own nullable MarketId and TradingAccountId. AppKey carries the Required attribute from
 * Common.Attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Common.Attributes;
using SOLRIRO.FenvaRex.Common.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class OrderV2RequestDTO : IAppKeyHolder
    {
        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        [Required]
        public string AppKey { get; set; }

        [DataMember]
        public Guid? RequestId { get; set; }

        [DataMember]
        public long? QuoteId { get; set; }

        [DataMember]
        public int MarketId { get; set; }

        [DataMember]
        public List<OrderV2RequestItemDTO> OrderRequests { get; set; }

        /// <summary>
        /// Nullable, so an unset value is sent as null; a plain enum would default to 0, which no
        /// ExecutionVenueRequestType member has.
        /// </summary>
        [DataMember]
        public ExecutionVenueRequestType? RequestTypeId { get; set; }

        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public bool Simulation { get; set; }

        [DataMember]
        public Guid? TransactionId { get; set; }

        [DataMember]
        public decimal? Bid { get; set; }

        [DataMember]
        public decimal? Ask { get; set; }

        [DataMember]
        public string AuditId { get; set; }
    }
}
