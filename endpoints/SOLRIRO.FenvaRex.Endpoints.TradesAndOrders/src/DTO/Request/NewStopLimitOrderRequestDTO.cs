/*
 * Request body for a new stop or limit order and the base of the update request, so any member
 * added here is sent by both PlaceOrder and UpdateOrder. Prices, trigger and quantity are
 * non-nullable decimals, so an unset one goes out as 0. Direction, currency and applicability
 * travel as free strings rather than enums.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class NewStopLimitOrderRequestDTO
    {
        [DataMember]
        public int OrderId { get; set; }

        [DataMember]
        public int MarketId { get; set; }

        [DataMember]
        public IList<ApiIfDoneDTO> IfDone { get; set; }

        /// <summary>
        /// Nests another request of this same type, so the chain ends where OcoOrder is null; each
        /// nested level carries its own prices, quantity and IfDone list.
        /// </summary>
        [DataMember]
        public NewStopLimitOrderRequestDTO OcoOrder { get; set; }

        [DataMember]
        public string Applicability { get; set; }

        [DataMember]
        public DateTime? ExpiryDateTimeUTC { get; set; }

        [DataMember]
        public bool Guaranteed { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string OrderReference { get; set; }

        [DataMember]
        public string Reference { get; set; }

        [DataMember]
        public decimal TriggerPrice { get; set; }

        /// <summary>
        /// Nullable here, unlike the int AllocationProfileId on the trade request, so an absent
        /// profile can be told apart from 0.
        /// </summary>
        [DataMember]
        public int? AllocationProfileId { get; set; }

        [DataMember]
        public int? PositionMethodId { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public decimal BidPrice { get; set; }

        [DataMember]
        public decimal OfferPrice { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public string AuditId { get; set; }

        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public bool AutoRollover { get; set; }

        [DataMember]
        public string Direction { get; set; }
    }
}
