/*
 * One stop or limit order in order history, kept flat instead of deriving from ApiOrderDTO:
 * market, direction, quantities, trigger and price levels, trailing distance, account, type,
 * applicability, status, timestamps, references and knock-out level.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiStopLimitOrderHistoryDTO
{
    [DataMember]
    public int OrderId { get; set; }

    [DataMember]
    public int MarketId { get; set; }

    [DataMember]
    public string? MarketName { get; set; }

    /// <summary>
    /// Written by enum name through StringEnumConverter; OrderType, OrderApplicability and
    /// OrderStatus below stay numeric.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public Direction Direction { get; set; }

    [DataMember]
    public decimal OriginalQuantity { get; set; }

    [DataMember]
    public decimal? Price { get; set; }

    /// <summary>
    /// TriggerPrice is not nullable here, unlike on ApiStopLimitOrderDTO, so an absent value reads
    /// back as 0.
    /// </summary>
    [DataMember]
    public decimal TriggerPrice { get; set; }

    [DataMember]
    public decimal? TrailingDistance { get; set; }

    [DataMember]
    public int TradingAccountId { get; set; }

    /// <summary>
    /// The DataMember names make the wire fields TypeId, OrderApplicabilityId and StatusId instead
    /// of the property names.
    /// </summary>
    [DataMember(Name = "TypeId")]
    public OrderType OrderType { get; set; }

    [DataMember(Name = "OrderApplicabilityId")]
    public OrderApplicability OrderApplicability { get; set; }

    [DataMember]
    public string? Currency { get; set; }

    [DataMember(Name = "StatusId")]
    public OrderStatus OrderStatus { get; set; }

    [DataMember]
    public DateTime LastChangedDateTimeUTC { get; set; }

    [DataMember]
    public DateTime CreatedDateTimeUTC { get; set; }

    [DataMember]
    public bool Guaranteed { get; set; }

    [DataMember]
    public string? TradeReference { get; set; }

    [DataMember]
    public string? OrderReference { get; set; }

    [DataMember]
    public string? Source { get; set; }

    [DataMember]
    public decimal? KnockOutLevel { get; set; }
}
