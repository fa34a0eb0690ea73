using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// This is the full trade object that will arrive from OpenGate, the other trade
    /// objects that arrive are fragmentations of this object to reduce bandwidth on
    /// subscriptions.
    /// </summary>
    public class TradeV2DTO
    {
        /// <summary>
        /// Every getter is private, so only this class can read what is assigned.
        /// </summary>
        public long? MarketId { private get; set; }

        /// <summary>
        /// Is set in case of a MarketOpenTrade
        /// </summary>
        public string MarketName { private get; set; }

        /// <summary>
        /// The real time this object was created
        /// </summary>
        public DateTime? TradeDateTimeUtc { private get; set; }

        public Guid? RequestId { private get; set; }

        public int ClientAccountId { private get; set; }

        public long? PositionId { private get; set; }

        /// <summary>
        /// FillQuantity, FillPrice, Tax and Commission are nullable, so an absent value must be
        /// handled rather than read as zero.
        /// </summary>
        public decimal? FillQuantity { private get; set; }

        public PositionDirection PositionDirectionId { private get; set; }

        public int CurrencyId { private get; set; }

        public decimal? FillPrice { private get; set; }

        public decimal? Tax { private get; set; }

        public decimal? Commission { private get; set; }

        public FillPositionActionType FillActionType { private get; set; }

        public long? Id { private get; set; }
        public string TradeId { private get; set; }
        public DateTime? DateTime { private get; set; }
        public string ExecutionType { private get; set; }
        public bool? Auto { private get; set; }
        public string Direction { private get; set; }
        public DateTime? LimitOrderExpiry { private get; set; }
        public string Nonce { private get; set; }
        public bool? Oco { private get; set; }
        public bool? OffsetAuto { private get; set; }
        public long? OrderId { private get; set; }
        public string OrderType { private get; set; }
        public long? ParentOrderId { private get; set; }
        public decimal? Price { private get; set; }
        public string Qsid { private get; set; }
        public decimal? Quantity { private get; set; }
        public decimal? StopDistance { private get; set; }
        public decimal? TailOffset { private get; set; }
        public string TradeType { private get; set; }
        public string Reference { private get; set; }
    }
}
