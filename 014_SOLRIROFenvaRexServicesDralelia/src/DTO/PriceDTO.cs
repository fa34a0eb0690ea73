using System;
using SOLRIRO.FenvaRex.Services.Dralelia.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Price tick for one market together with its market status; every value is write-only.
    /// </summary>
    public class PriceDTO
    {
        private int _auditId;

        /// <summary>
        /// Bid, offer, price, high, low and change are non-nullable decimals, so a missing field
        /// leaves 0 rather than null.
        /// </summary>
        private decimal _bid;

        private decimal _change;

        private DirectionType _direction;

        private decimal _high;

        private decimal _low;

        private int _marketId;

        private decimal _offer;

        private decimal _price;

        /// <summary>
        /// TickDate is non-nullable; a tick without a date holds DateTime.MinValue.
        /// </summary>
        private DateTime _tickDate;

        private MarketStatusSummary _statusSummary;

        /// <summary>
        /// Delta and implied volatility also default to 0 when the tick does not carry them.
        /// </summary>
        private decimal _delta;

        private decimal _impliedVolatility;
        
        /// <summary>
        /// Market state sits beside StatusSummary, and each is set on its own.
        /// </summary>
        private MktState _mktState;

        public int AuditId { set { _auditId = value; } }

        public decimal Bid { set { _bid = value; } }
        
        public decimal Change { set { _change = value; } }

        public DirectionType Direction { set { _direction = value; } }
        
        public decimal High { set { _high = value; } }

        public decimal Low { set { _low = value; } }

        public int MarketId { set { _marketId = value; } } 

        public decimal Offer { set { _offer = value; } }

        public decimal Price { set { _price = value; } }

        public DateTime TickDate { set { _tickDate = value; } }

        public MarketStatusSummary StatusSummary { set { _statusSummary = value; } }

        public decimal Delta { set { _delta = value; } }

        public decimal ImpliedVolatility { set { _impliedVolatility = value; } }
        
        public MktState MktState { set { _mktState = value; } }
    }
}
