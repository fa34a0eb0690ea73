/*
 * Describes one order in a V2 order history listing: market, creation time, direction, quantities,
 * trigger price, expiry, status, type, currency, id, fill and account. None of its enums has a
 * string converter, so they travel as numbers.
 */
using SOLRIRO.FenvaRex.Common.JsonConverters;
using Newtonsoft.Json;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiOrderHistoryV2DTO
{
    [DataMember]
    public int MarketId { get; set; }

    [DataMember]
    public string? MarketName { get; set; }

    /// <summary>
    /// Dates carrying ApiTimestampToDateTimeConverter are read and written through that converter
    /// instead of Json.NET's default date handling; Expiry works the same way.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(ApiTimestampToDateTimeConverter))]
    public DateTime? CreatedDateTimeUtc { get; set; }

    [DataMember]
    public OrderDirectionType DirectionId { get; set; }

    [DataMember]
    public decimal? OriginalQuantity { get; set; }

    [DataMember]
    public decimal? TriggerPrice { get; set; }

    [DataMember]
    public OrderExpiryType? ExpiryTypeId { get; set; }

    [DataMember]
    [JsonConverter(typeof(ApiTimestampToDateTimeConverter))]
    public DateTime? Expiry { get; set; }

    [DataMember]
    public OrderStatus StatusId { get; set; }

    [DataMember]
    public OrderV2Type OrderTypeId { get; set; }

    [DataMember]
    public int CurrencyId { get; set; }

    /// <summary>
    /// OrderId is a long here, while the older order DTOs use int.
    /// </summary>
    [DataMember]
    public long OrderId { get; set; }

    [DataMember]
    public decimal? FilledQuantity { get; set; }

    [DataMember]
    public int ClientAccountId { get; set; }

    [DataMember]
    public double FillLevel { get; set; }
}
