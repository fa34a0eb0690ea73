/*
 * Body returned by IMarginEndpoint.GetClientAccountMargin. Every amount is a non-nullable decimal,
 * so an amount missing from the reply reads 0 instead of null.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Margin.DTO.Response
{
    /// <summary>
    /// Client account margin; amounts are in the account currency (CurrencyId / CurrencyIsoCode).
    /// </summary>
    [DataContract]
    public class ApiMargins
    {
        /// <summary>
        /// Decimal rather than double keeps cents exact in sums: 0.1m + 0.2m equals 0.3m.
        /// </summary>
        [DataMember]
        public decimal Cash { get; set; }
        [DataMember]
        public decimal Margin { get; set; }
        [DataMember]
        public decimal MarginIndicator { get; set; }
        [DataMember]
        public decimal NetEquity { get; set; }
        [DataMember]
        public decimal OpenTradeEquity { get; set; }
        [DataMember]
        public decimal TradeableFunds { get; set; }
        [DataMember]
        public decimal PendingFunds { get; set; }
        [DataMember]
        public decimal TradingResource { get; set; }
        [DataMember]
        public decimal TotalMarginRequirement { get; set; }
        [DataMember]
        public int CurrencyId { get; set; }
        [DataMember]
        public string CurrencyIsoCode { get; set; }
        [DataMember]
        public decimal CryptoValue { get; set; }
        [DataMember]
        public decimal CryptoPnl { get; set; }
    }
}
