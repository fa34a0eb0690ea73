/*
 * Shape of one market's details, with DataContract members read by name. Optional figures are
 * nullable and stay null when absent. Identifiers, flags and most enums are plain value types that
 * fall back to 0, false or the enum's zero value. Several figures come paired with a units member
 * that says how to read them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    /// <summary>
    /// Information of one market, as the market information calls return it.
    /// </summary>
    [DataContract]
    public class ApiMarketInformationDTO
    {
        [DataMember]
        public int MarketId { get; set; }
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// LimitOrderRange is nullable, so a market without one shows null rather than 0.
        /// PointFactorDivisor, by contrast, is a plain int that reads 0 when absent.
        /// </summary>
        [DataMember]
        public decimal? LimitOrderRange { get; set; }
        [DataMember]
        public int? Weighting { get; set; }
        [DataMember]
        public decimal? BetPer { get; set; }
        [DataMember]
        public int PointFactorDivisor { get; set; }
        [DataMember]
        public int? PriceDecimalPlaces { get; set; }
        [DataMember]
        public string MarketUnderlyingTypeName { get; set; }
        [DataMember]
        public MarketUnderlyingType MarketUnderlyingType { get; set; }
        [DataMember]
        public MarketSettingsType MarketSettingsType { get; set; }
        /// <summary>
        /// MarginFactor, MinMarginFactor and MaxMarginFactor are read in MarginFactorUnits. That
        /// units member is not nullable, so it holds the enum's zero value even when all three
        /// factors are null.
        /// </summary>
        [DataMember]
        public decimal? MarginFactor { get; set; }
        [DataMember]
        public decimal? MinMarginFactor { get; set; }
        [DataMember]
        public decimal? MaxMarginFactor { get; set; }
        [DataMember]
        public DistanceUnits MarginFactorUnits { get; set; }
        [DataMember]
        public decimal? WebMinSize { get; set; }
        [DataMember]
        public decimal? MaxSize { get; set; }
        [DataMember]
        public decimal? MaxLongSize { get; set; }
        [DataMember]
        public decimal? MaxShortSize { get; set; }
        [DataMember]
        public decimal? QuantityConversionFactor { get; set; }
        [DataMember]
        public DateTime? ExpiryUtc { get; set; }
        [DataMember]
        public int MarketCurrencyId { get; set; }
        /// <summary>
        /// GuaranteedOrderPremium goes with GuaranteedOrderPremiumUnits, and
        /// GuaranteedOrderMinDistance with GuaranteedOrderMinDistanceUnits. Read each value with
        /// its own units member.
        /// </summary>
        [DataMember]
        public decimal? GuaranteedOrderPremium { get; set; }
        [DataMember]
        public decimal? GuaranteedOrderMinDistance { get; set; }
        [DataMember]
        public GuaranteedOrderPremiumUnitType GuaranteedOrderPremiumUnits { get; set; }
        [DataMember]
        public DistanceUnits GuaranteedOrderMinDistanceUnits { get; set; }
        [DataMember]
        public bool AllowGuaranteedOrders { get; set; }
        [DataMember]
        public bool AllowRollover { get; set; }
        /// <summary>
        /// MinDistance is read in MinDistanceUnits, a DistanceUnits value separate from the margin
        /// and guaranteed order units.
        /// </summary>
        [DataMember]
        public decimal? MinDistance { get; set; }
        [DataMember]
        public DistanceUnits MinDistanceUnits { get; set; }
        [DataMember]
        public MarketType MarketType { get; set; }
        [DataMember]
        public decimal? TrailingStopConversionFactor { get; set; }
        [DataMember]
        public decimal? PriceTolerance { get; set; }
        [DataMember]
        public bool IsDMA { get; set; }
        [DataMember]
        public decimal? IncrementSize { get; set; }
        [DataMember]
        public bool IsKnockout { get; set; }
        /// <summary>
        /// Knockout is a class reference that stays null when the reply leaves it out. IsKnockout
        /// is a separate flag, so check the reference itself before reading its members.
        /// </summary>
        [DataMember]
        public ApiMarketKnockoutDTO Knockout { get; set; }
        [DataMember]
        public int ExchangeId { get; set; }
        [DataMember]
        public string ExchangeName { get; set; }
        [DataMember]
        public decimal? BidPrice { get; set; }
        [DataMember]
        public decimal? OfferPrice { get; set; }
        /// <summary>
        /// MarketState is a nullable enum, so an absent state is null. MarketType above is not
        /// nullable and would read the enum's zero value instead.
        /// </summary>
        [DataMember]
        public MarketState? MarketState { get; set; }
        [DataMember]
        public string IdentifierCode { get; set; }
        [DataMember]
        public DateTime? TradingStartTimeUtc { get; set; }
        [DataMember]
        public DateTime? TradingEndTimeUtc { get; set; }
        [DataMember]
        public int? CorporateActionId { get; set; }
        /// <summary>
        /// Both lists stay null, not empty, when the reply leaves them out, so iterate them only
        /// after a null check.
        /// </summary>
        [DataMember]
        public List<ApiTradingDayTimesDTO> MarketPricingTimes { get; set; }
        [DataMember]
        public List<ApiTradingDayTimesDTO> MarketBreakTimes { get; set; }
    }
}
