using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications
{
    /// <summary>
    /// Represents a change in the price.
    /// </summary>
    public class PriceChange : EventArgs, ICloneable<PriceChange>, ISnapshot, IOriginAware
    {
        private int _marketId;
        private decimal _bid;
        private decimal _change;
        private DirectionType _direction;
        private decimal _high;
        private decimal _low;
        private decimal _offer;
        private decimal _price;
        private DateTime _tickDate;
        private MarketStatusSummary _statusSummary;
        private MktState _mktState;
        private Origin _origin;
        /// <summary>
        /// Backing fields keep their defaults until set: zero for numbers, DateTime.MinValue for
        /// _tickDate and null for _origin.
        /// </summary>
        private int _auditId;

        /// <summary>
        /// Every property is settable, so an instance is filled field by field after construction;
        /// nothing here checks that the values agree.
        /// </summary>
        public PriceChange()
        {
        }

        /// <summary>
        /// Gets or sets the market id.
        /// </summary>
        /// <value>The market id.</value>
        public int MarketId
        {
            get { return _marketId; }
            set { _marketId = value; }
        }

        /// <summary>
        /// Gets or sets the best bid price.
        /// </summary>
        /// <value>The best bid price.</value>
        public decimal Bid
        {
            // Bid, Offer and Price are stored separately and are not checked against each other.
            get { return _bid; }
            set { _bid = value; }
        }

        /// <summary>
        /// Gets or sets the change since last tick.
        /// </summary>
        /// <value>The change since last tick.</value>
        public decimal Change
        {
            get { return _change; }
            set { _change = value; }
        }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>The direction.</value>
        public DirectionType Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <summary>
        /// Gets or sets the high price.
        /// </summary>
        /// <value>The high price.</value>
        public decimal High
        {
            get { return _high; }
            set { _high = value; }
        }

        /// <summary>
        /// Gets or sets the low price.
        /// </summary>
        /// <value>The low price.</value>
        public decimal Low
        {
            get { return _low; }
            set { _low = value; }
        }

        /// <summary>
        /// Gets or sets the offer price.
        /// </summary>
        /// <value>The offer price.</value>
        public decimal Offer
        {
            get { return _offer; }
            set { _offer = value; }
        }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>The price.</value>
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// Gets or sets the tick date.
        /// </summary>
        /// <value>The tick date.</value>
        public DateTime TickDate
        {
            // TickDate does not enforce a DateTimeKind, so the kind is whatever the caller sets.
            get { return _tickDate; }
            set { _tickDate = value; }
        }

        public MarketStatusSummary StatusSummary
        {
            get { return _statusSummary; }
            set { _statusSummary = value; }
        }

        public MktState MktState
        {
            get { return _mktState; }
            set { _mktState = value; }
        }

        public Origin Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

	    /// <summary>
	    /// Get-only auto-property with no initializer, so it stays false for every instance.
	    /// </summary>
	    public bool ShouldKeepSnapshotAlive { get; }

        public int AuditId
        {
            get { return _auditId; }
            set { _auditId = value; }
        }
    
        public PriceChange Clone() => (PriceChange)MemberwiseClone();
    }
}
