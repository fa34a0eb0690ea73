/*
 * One fill in the V2 trade history: market, trade time, request id, account, position, fill
 * quantity and price, direction, currency, tax, commission, fill action type and realised profit
 * or loss.
 */
using SOLRIRO.FenvaRex.Common.JsonConverters;
using Newtonsoft.Json;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiTradeHistoryV2DTO
{
    [DataMember]
    public int MarketId { get; set; }

    [DataMember]
    public string? MarketName { get; set; }

    /// <summary>
    /// Handled by ApiTimestampToDateTimeConverter instead of default DateTime parsing.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(ApiTimestampToDateTimeConverter))]
    public DateTime? TradeDateTimeUtc { get; set; }

    [DataMember]
    public Guid? RequestId { get; set; }

    [DataMember]
    public int ClientAccountId { get; set; }

    [DataMember]
    public long PositionId { get; set; }

    [DataMember]
    public decimal? FillQuantity { get; set; }

    /// <summary>
    /// PositionDirection and FillPositionActionType have no string converter, so Json.NET writes
    /// them as numbers.
    /// </summary>
    [DataMember]
    public PositionDirection PositionDirectionId { get; set; }

    [DataMember]
    public int CurrencyId { get; set; }

    [DataMember]
    public decimal? FillPrice { get; set; }

    [DataMember]
    public decimal? Tax { get; set; }

    [DataMember]
    public decimal? Commission { get; set; }

    [DataMember]
    public FillPositionActionType FillActionType { get; set; }

    [DataMember]
    public decimal? RealizedPnL { get; set; }
}
