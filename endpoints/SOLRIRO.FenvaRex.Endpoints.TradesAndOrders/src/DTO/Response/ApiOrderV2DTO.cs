/*
 * Describes one order in the V2 API: market, direction, order type, quantity and level, expiry,
 * status, currency, account, tax and commission, reason and execution policy. RequestId and
 * TransactionId are nullable Guids that stay null when absent.
 */
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.FenvaRex.Common.JsonConverters;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

[DataContract]
public class ApiOrderV2DTO
{
    [DataMember]
    public int MarketId { get; set; }

    [DataMember]
    public string? MarketName { get; set; }

    [DataMember]
    public OrderDirectionType OrderDirectionId { get; set; }

    [DataMember]
    public OrderV2Type OrderTypeId { get; set; }

    [DataMember]
    public decimal? Quantity { get; set; }

    [DataMember]
    public decimal? Level { get; set; }

    /// <summary>
    /// OrderExpiryId is a raw int, whereas ApiOrderHistoryV2DTO carries expiry as the
    /// OrderExpiryType enum.
    /// </summary>
    [DataMember]
    public int OrderExpiryId { get; set; }

    /// <summary>
    /// Read and written through ApiTimestampToDateTimeConverter instead of the default DateTime
    /// handling.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(ApiTimestampToDateTimeConverter))]
    public DateTime? ExpiryDateTimeUtc { get; set; }

    [DataMember]
    public int OrderId { get; set; }

    [DataMember]
    public OrderStatus StatusId { get; set; }

    [DataMember]
    public int CurrencyId { get; set; }

    [DataMember]
    public decimal? OriginalQuantity { get; set; }

    [DataMember]
    public Guid? RequestId { get; set; }

    [DataMember]
    public int ClientAccountId { get; set; }

    /// <summary>
    /// Tax and Commission are nullable, so a missing cost stays null rather than turning into 0.
    /// </summary>
    [DataMember]
    public decimal? Tax { get; set; }

    [DataMember]
    public decimal? Commission { get; set; }

    [DataMember]
    public int OrderReasonId { get; set; }

    [DataMember]
    public string? ReasonText { get; set; }

    [DataMember]
    public ExecutionPolicyType? ExecutionPolicyId { get; set; }

    [DataMember]
    public Guid? TransactionId { get; set; }
}
