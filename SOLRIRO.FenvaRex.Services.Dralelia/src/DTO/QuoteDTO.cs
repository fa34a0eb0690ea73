/*
 * Plain carrier for one streamed quote update, the data type of the quote subscription and its
 * table-data factory. MarketId is a string here, unlike the long in OrderDTO, and every numeric
 * member is nullable, so an absent field stays distinct from zero.
 */
using System;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// One quote (request for quote) update, with the fields QuoteMap fills.
    /// </summary>
    public class QuoteDTO
    {
        public string MarketId { get; set; }

        public string Description { get; set; }

        public bool? Indicative { get; set; }

        public long? ChangeCount { get; set; }

        public string MarketStatus { get; set; }

        public decimal? Bid { get; set; }

        public string BidTone { get; set; }

        /// <summary>
        /// Previous bid and offer sit beside the current ones, so a consumer can compare them
        /// without keeping its own history.
        /// </summary>
        public decimal? PrevBid { get; set; }

        public decimal? Offer { get; set; }

        public string OfferTone { get; set; }

        public decimal? PrevOffer { get; set; }

        public int? DecimalPlaces { get; set; }

        public int? QuoteDecimalPlaces { get; set; }

        public decimal? High { get; set; }

        public decimal? Low { get; set; }

        public decimal? Price { get; set; }

        public decimal? Change { get; set; }

        public decimal? PercentageChange { get; set; }

        public DateTimeOffset? QuoteDate { get; set; }

        public string AuditId { get; set; }

        public string ExchangeCode { get; set; }
    }
}
