/*
 * Carries one open position: market, direction, size and price, account, status, attached stop and
 * limit orders, timestamps, rollover and associated orders. Only members marked DataMember take
 * part in data-contract serialization, and Json.NET honours the same attributes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiOpenPositionDTO
{
    [DataMember]
    public int OrderId { get; set; }

    [DataMember]
    public int MarketId { get; set; }

    [DataMember]
    public string? MarketName { get; set; }

    /// <summary>
    /// StringEnumConverter makes Json.NET write and read Direction by enum name rather than by
    /// number.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public Direction Direction { get; set; }

    [DataMember]
    public decimal Quantity { get; set; }

    [DataMember]
    public decimal Price { get; set; }

    [DataMember]
    public int TradingAccountId { get; set; }

    [DataMember]
    public string? Currency { get; set; }

    /// <summary>
    /// Status is a plain int here rather than an OrderStatus enum, so the raw number passes through
    /// unchanged.
    /// </summary>
    [DataMember]
    public int Status { get; set; }

    [DataMember]
    public ApiStopLimitOrderDTO? StopOrder { get; set; }

    [DataMember]
    public ApiStopLimitOrderDTO? LimitOrder { get; set; }

    [DataMember]
    public DateTime LastChangedDateTimeUTC { get; set; }

    [DataMember]
    public DateTime CreatedDateTimeUTC { get; set; }

    [DataMember]
    public bool AutoRollover { get; set; }

    [DataMember]
    public int PositionMethodId { get; set; }

    [DataMember]
    public ApiAssociatedDTO? AssociatedOrders { get; set; }
}
