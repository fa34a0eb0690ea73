/*
 * Base shape for an order returned by the API, extended by ApiStopLimitOrderDTO and
 * ApiTradeOrderDTO, so every member here also appears on those types. Orders nest: IfDone entries
 * and OcoOrder hold ApiStopLimitOrderDTO, which is itself an ApiOrderDTO, so one order can
 * serialize as a tree of orders.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiOrderDTO
{
    [DataMember]
    public int OrderId { get; set; }

    [DataMember]
    public string? Reference { get; set; }

    [DataMember]
    public string? OrderReference { get; set; }

    [DataMember]
    public int MarketId { get; set; }

    /// <summary>
    /// Direction goes over the wire as its enum name via StringEnumConverter, while OrderStatus and
    /// OrderType below stay numeric.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public Direction Direction { get; set; }

    [DataMember]
    public decimal Quantity { get; set; }

    [DataMember]
    public decimal OriginalQuantity { get; set; }

    /// <summary>
    /// Price and OriginalPrice are nullable, so an absent price stays null instead of becoming 0 as
    /// Quantity would.
    /// </summary>
    [DataMember]
    public decimal? Price { get; set; }

    [DataMember]
    public decimal? OriginalPrice { get; set; }

    [DataMember]
    public int TradingAccountId { get; set; }

    [DataMember]
    public int CurrencyId { get; set; }

    /// <summary>
    /// The Name on DataMember renames the wire field, so this property appears as StatusId and the
    /// next one as TypeId; subclasses inherit these names.
    /// </summary>
    [DataMember(Name = "StatusId")]
    public OrderStatus OrderStatus { get; set; }

    [DataMember(Name = "TypeId")]
    public OrderType OrderType { get; set; }

    [DataMember]
    public ApiIfDoneDTO[]? IfDone { get; set; }

    [DataMember]
    public ApiStopLimitOrderDTO? OcoOrder { get; set; }

    [DataMember]
    public bool AutoRollover { get; set; }

    [DataMember]
    public DateTime LastChangedDateTimeUTC { get; set; }

    [DataMember]
    public int AllocationProfileId { get; set; }

    [DataMember]
    public string? AllocationProfileName { get; set; }

    [DataMember]
    public string? Source { get; set; }

    [DataMember]
    public DateTime? ExecutedDateTimeUTC { get; set; }

    [DataMember]
    public int PositionMethodId { get; set; }

    [DataMember]
    public decimal? KnockOutLevel { get; set; }
}
