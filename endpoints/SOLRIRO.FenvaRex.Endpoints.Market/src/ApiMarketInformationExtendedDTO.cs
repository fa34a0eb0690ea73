/*
 * Extends ApiMarketInformationDTO with more serialized market fields: nullable ids, currency
 * codes, boolean market-kind flags, nested banded-spread data, and an optional margin factor and
 * last trading time. The flags read false when absent.
 */
using System;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiMarketInformationExtendedDTO: ApiMarketInformationDTO
    {
        [DataMember]
        public int? PriceRuleSpecId { get; set; }
        [DataMember]
        public int? PriceSourceId { get; set; }
        [DataMember]
        public string MarketCurrencyCode { get; set; }
        [DataMember]
        public string UnderlyingCurrencyCode { get; set; }
        [DataMember]
        public bool IsBinaryMarket { get; set; }
        [DataMember]
        public bool IsOptionsMarket { get; set; }
        [DataMember]
        public bool IsRollingCashMarket { get; set; }
        [DataMember]
        public bool IsDailyFundedTradeMarket { get; set; }
        /// <summary>
        /// Nested contract that is null when the payload has no banded spreads, so readers must
        /// check it before use.
        /// </summary>
        [DataMember]
        public ApiBandedSpreadsDTO BandedSpreads { get; set; }
        [DataMember]
        public decimal? DefaultMarginFactor { get; set; }
        /// <summary>
        /// Nullable, so a missing value deserializes to null rather than DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? LastTradingUTC { get; set; }
    }
}
