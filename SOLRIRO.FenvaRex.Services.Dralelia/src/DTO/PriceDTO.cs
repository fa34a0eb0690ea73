/*
 * Holds a single price tick as plain mutable values, and bid, offer, price, high, low and change
 * are each stored as sent, with no member derived from or checked against another.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Price tick for one market together with its market status.
    /// </summary>
    public class PriceDTO
    {
        /// <summary>
        /// Every numeric and date field here is non-nullable, so an unset value reads 0 or
        /// DateTime.MinValue and can't be told apart from a real zero.
        /// </summary>
        private int _auditId;

        private decimal _bid;

        private decimal _change;

        private DirectionType _direction;

        private decimal _high;

        private decimal _low;

        private int _marketId;

        private decimal _offer;

        /// <summary>
        /// Separate from Bid and Offer; the class neither computes a mid from them nor checks that
        /// this value lies between them.
        /// </summary>
        private decimal _price;

        private DateTime _tickDate;

        private MarketStatusSummary _statusSummary;

        private decimal _delta;

        private decimal _impliedVolatility;
        
        private MktState _mktState;

        public int AuditId { get { return _auditId; } set { _auditId = value; } }

        public decimal Bid { get { return _bid; } set { _bid = value; } }
        
        public decimal Change { get { return _change; } set { _change = value; } }

        public DirectionType Direction { get { return _direction; } set { _direction = value; } }
        
        public decimal High { get { return _high; } set { _high = value; } }

        public decimal Low { get { return _low; } set { _low = value; } }

        public int MarketId { get { return _marketId; } set { _marketId = value; } } 

        public decimal Offer { get { return _offer; } set { _offer = value; } }

        public decimal Price { get { return _price; } set { _price = value; } }

        /// <summary>
        /// The setter keeps whatever DateTimeKind it is given, so the class doesn't convert the
        /// tick time to UTC or to local time.
        /// </summary>
        public DateTime TickDate { get { return _tickDate; } set { _tickDate = value; } }

        public MarketStatusSummary StatusSummary { get { return _statusSummary; } set { _statusSummary = value; } }

        public decimal Delta { get { return _delta; } set { _delta = value; } }

        public decimal ImpliedVolatility { get { return _impliedVolatility; } set { _impliedVolatility = value; } }
        
        public MktState MktState { get { return _mktState; } set { _mktState = value; } }
    }
}
