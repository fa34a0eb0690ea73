/*
 * Carries one order's margin figures as a data contract: each property is a [DataMember] with no
 * Name or Order, so it is serialized under its property name, and DataContractSerializer writes
 * the members in alphabetical order rather than declaration order.
 */
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;

/// <summary>
/// Margin figures for one order; amounts ending in Converted are in the currency named by the
/// paired Id and ISO code fields.
/// </summary>
[DataContract]
public class TradeMarginDTO
{
    [DataMember]
    public int ClientAccountId { get; set; }

    [DataMember]
    public int DirectionId { get; set; }

    [DataMember]
    public decimal MarginRequirementConverted { get; set; }

    [DataMember]
    public int MarginRequirementConvertedCurrencyId { get; set; }

    [DataMember]
    public string? MarginRequirementConvertedCurrencyISOCode { get; set; }

    /// <summary>
    /// Nullable, unlike MarketTypeId, so a missing market stays null, while a non-nullable int left
    /// out of the input deserializes as 0.
    /// </summary>
    [DataMember]
    public int? MarketId { get; set; }

    [DataMember]
    public int MarketTypeId { get; set; }

    [DataMember]
    public decimal Multiplier { get; set; }

    [DataMember]
    public int OrderId { get; set; }

    [DataMember]
    public decimal OTEConverted { get; set; }

    [DataMember]
    public int OTEConvertedCurrencyId { get; set; }

    [DataMember]
    public string? OTEConvertedCurrencyISOCode { get; set; }

    [DataMember]
    public decimal PriceCalculatedAt { get; set; }

    [DataMember]
    public decimal PriceTakenAt { get; set; }

    [DataMember]
    public decimal Quantity { get; set; }

    /// <summary>
    /// From here to the end every member is nullable, so null is written as nil by default and an
    /// absent value stays null rather than becoming zero.
    /// </summary>
    [DataMember]
    public int? AccountId { get; set; }

    [DataMember]
    public int? AccountOperatorId { get; set; }

    [DataMember]
    public DateTimeOffset? CreatedDateTimeUTC { get; set; }

    [DataMember]
    public string? CurrencyIsoCode { get; set; }

    [DataMember]
    public DateTimeOffset? LastChangedDateTimeUTC { get; set; }

    [DataMember]
    public long? LastSequenceNumber { get; set; }

    [DataMember]
    public int? MarginIndicator { get; set; }

    /// <summary>
    /// Unlike MarginRequirementConverted, this has no paired currency fields; CurrencyIsoCode is
    /// the only currency among the nullable members.
    /// </summary>
    [DataMember]
    public decimal? MarginRequirement { get; set; }

    [DataMember]
    public decimal? StopOrderMaxLoss { get; set; }

    [DataMember]
    public decimal? TotalMarginRequirement { get; set; }

    [DataMember]
    public decimal? PreviousMarginRequirement { get; set; }

    [DataMember]
    public decimal? PreviousTotalMarginRequirement { get; set; }
}
