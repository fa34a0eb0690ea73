/*
 * Plain carrier for one streamed margin update, the data type of the margin subscription and its
 * table-data factory; no logic lives here.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Streamed margin figures of one client account, in the account currency (CurrencyIsoCode).
    /// </summary>
    public class ClientAccountMarginDTO
    {
        /// <summary>
        /// Each figure is nullable, so an absent value stays distinct from zero; readers must check
        /// HasValue.
        /// </summary>
        public decimal? Cash { get; set; }
        public decimal? Margin { get; set; }
        public decimal? MarginIndicator { get; set; }
        public decimal? NetEquity { get; set; }
        public decimal? OpenTradeEquity { get; set; }
        public decimal? TradeableFunds { get; set; }
        public decimal? PendingFunds { get; set; }
        public decimal? TradingResource { get; set; }
        public decimal? TotalMarginRequirement { get; set; }
        public decimal? CryptoValue { get; set; }
        public decimal? CryptoPnl { get; set; }
        public string CurrencyIsoCode { get; set; }
    }
}
