/*
 * One order inside an OrderV2RequestDTO. Every member is nullable or a reference type, so anything
 * the caller does not assign stays null. Enum members use the TradesAndOrders enums, whose numbers
 * are what default enum serialization writes. An item can point at other orders either by int id
 * or by Guid token, each through its own property.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Common.JsonConverters;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class OrderV2RequestItemDTO
    {
        [DataMember]
        public long? OrderId { get; set; }

        [DataMember]
        public bool? AssociateToPositions { get; set; }

        [DataMember]
        public bool? AutoRollover { get; set; }

        [DataMember]
        public bool? CloseBy { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public int? CurrencyId { get; set; }

        [DataMember]
        public ExecutionPolicyType? ExecutionPolicyId { get; set; }

        /// <summary>
        /// Under Newtonsoft.Json this value is read and written through
        /// ApiTimestampToDateTimeConverter rather than the default DateTime format; another
        /// serializer ignores the attribute. ExpiryDateTimeUTC on the stop-limit request has no
        /// such converter.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(ApiTimestampToDateTimeConverter))]
        public DateTime? ExpiryDateTimeUtc { get; set; }

        [DataMember]
        public OrderExpiryType? ExpiryTypeId { get; set; }

        [DataMember]
        public bool? Guaranteed { get; set; }

        [DataMember]
        public decimal? Level { get; set; }

        /// <summary>
        /// A double, while Level is decimal, so a value set here carries binary floating-point
        /// rounding.
        /// </summary>
        [DataMember]
        public double? LevelBasis { get; set; }

        [DataMember]
        public OrderLevelBasisType? LevelBasisTypeId { get; set; }

        [DataMember]
        public int? MarketId { get; set; }

        [DataMember]
        public int? OcoOrderId { get; set; }

        [DataMember]
        public Guid? OcoOrderRequestToken { get; set; }

        [DataMember]
        public OrderDirectionType? OrderDirectionId { get; set; }

        [DataMember]
        public int? OrderReasonId { get; set; }

        /// <summary>
        /// Same Guid type as OcoOrderRequestToken and ParentOrderRequestToken, which stand beside
        /// the int OcoOrderId and ParentOrderId.
        /// </summary>
        [DataMember]
        public Guid? OrderRequestToken { get; set; }

        [DataMember]
        public OrderV2Type? OrderTypeId { get; set; }

        [DataMember]
        public int? ParentOrderId { get; set; }

        [DataMember]
        public Guid? ParentOrderRequestToken { get; set; }

        [DataMember]
        public int? PositionId { get; set; }

        [DataMember]
        public int? PositionMethodId { get; set; }

        [DataMember]
        public decimal? Quantity { get; set; }

        [DataMember]
        public string Reference { get; set; }

        [DataMember]
        public string RiskBookId { get; set; }

        [DataMember]
        public int? TradingAccountId { get; set; }
    }
}
