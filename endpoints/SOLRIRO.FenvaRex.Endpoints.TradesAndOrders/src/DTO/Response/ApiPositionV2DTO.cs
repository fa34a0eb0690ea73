/*
 * Describes one position in the V2 API: market, direction, quantity, currency, opening price and
 * book cost, position id, opening time, a corporate action flag and the owning account.
 */
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.FenvaRex.Common.JsonConverters;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiPositionV2DTO
{
    [DataMember]
    public int MarketId { get; set; }

    [DataMember]
    public string? MarketName { get; set; }

    [DataMember]
    public PositionDirection DirectionId { get; set; }

    [DataMember]
    public decimal? Quantity { get; set; }

    [DataMember]
    public int CurrencyId { get; set; }

    [DataMember]
    public decimal? OriginalPrice { get; set; }

    [DataMember]
    public decimal? BookCost { get; set; }

    /// <summary>
    /// PositionId is a long, the same type as ApiTradeHistoryV2DTO.PositionId.
    /// </summary>
    [DataMember]
    public long PositionId { get; set; }

    /// <summary>
    /// Passes through ApiTimestampToDateTimeConverter rather than default date handling.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(ApiTimestampToDateTimeConverter))]
    public DateTime? DateOpenedUtc { get; set; }

    [DataMember]
    public bool CorporateAction { get; set; }

    [DataMember]
    public int ClientAccountId { get; set; }
}
