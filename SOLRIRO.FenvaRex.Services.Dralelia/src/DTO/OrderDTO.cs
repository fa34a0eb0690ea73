/*
 * Plain carrier for one streamed order update, the data type of the order subscription and its
 * table-data factory. Every member is nullable, so a field absent from an update stays distinct
 * from zero or false.
 */
using System;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// One order update, with the fields OrderMap fills.
    /// </summary>
    public class OrderDTO
    {
        public int? CurrencyId { get; set; }

        public decimal? Level { get; set; }

        public long? MarketId { get; set; }

        public decimal? Margin { get; set; }

        public DateTime? ProvGTDTime { get; set; }

        public bool? ProvIfd { get; set; }

        public bool? ProvIfDone { get; set; }

        public decimal? ProvLimitOrderDistance { get; set; }

        public bool? ProvOtc { get; set; }

        public decimal? ProvStopLimitOrderDistance { get; set; }

        public decimal? ProvStopOrderDistance { get; set; }

        public bool? ProvTrailingStop { get; set; }

        public bool? ProvGTDisClientDate { get; set; }

        /// <summary>
        /// Validity and Status stay raw ints; no enum in this type gives their meanings.
        /// </summary>
        public int? Validity { get; set; }

        public decimal? Quantity { get; set; }

        public int? Status { get; set; }

        public long? IfDoneParentOrderId { get; set; }

        public int? OrderId { get; set; }

        public int? TradingAccountId { get; set; }
    }
}
