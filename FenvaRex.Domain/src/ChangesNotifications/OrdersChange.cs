using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications
{
	/// <summary>
	/// Type to hold information on a change to an account's Active State Order
	/// </summary>
    public partial class OrdersChange : EventArgs, ISnapshot, IOriginAware, ICloneable<OrdersChange>
    {
        /// <summary>
        /// Account Order Identifier
        /// </summary>
        public int OrderId
        {
            get => this.m_orderId;
            // Each setter stores the value unchanged. No range, sign or null check happens here,
            // so zero or negative identifiers are kept as given.
            set { this.m_orderId = value; }
        }

        /// <summary>
        /// Market Identifier
        /// </summary>
        public int MarketId
        {
            get => this.m_marketId;
            set { this.m_marketId = value; }
        }

        /// <summary>
        /// Account Identifier
        /// </summary>
        public int ClientAccountId
        {
            get => this.m_clientAccountId;
            set { this.m_clientAccountId = value; }
        }

        /// <summary>
        /// Trading Account Identifier
        /// </summary>
        public int TradingAccountId
        {
            get => this.m_tradingAccountId;
            set { this.m_tradingAccountId = value; }
        }

        /// <summary>
        /// Currency Identifier
        /// </summary>
        public int CurrencyId
        {
            get => this.m_currencyId;
            set { this.m_currencyId = value; }
        }

        /// <summary>
        /// Currency ISO 
        /// </summary>
        public string CurrencyISO
        {
            get => this.m_currencyISO;
            // A null or empty code is stored as it comes.
            set { this.m_currencyISO = value; }
        }

        /// <summary>
        /// Trading direction (Buy/Sell)
        /// </summary>
        public int Direction
        {
            get => this.m_direction;
            // Direction is a plain int here, so any value is accepted, not only buy or sell codes.
            set { this.m_direction = value; }
        }

        /// <summary>
        /// Optional setting to indicate the order should auto rollover
        /// </summary>
        public bool AutoRollover
        {
            get => this.m_AutoRollover;
            set { this.m_AutoRollover = value; }
        }

        /// <summary>
        /// Date and time order was last changed at
        /// </summary>
        public DateTime LastChangedTime
        {
            get => this.m_LastChangedTime;
            // The value is stored with its DateTimeKind as given. Nothing here converts it to UTC.
            set { this.m_LastChangedTime = value; }
        }

        /// <summary>
        /// Open Price
        /// </summary>
        public decimal OpenPrice
        {
            get => this.m_OpenPrice;
            set { this.m_OpenPrice = value; }
        }

        /// <summary>
        /// Original date of order placement in UTC
        /// </summary>
        public DateTime OriginalLastChangedDateTime
        {
            get => this.m_OriginalLastChangedDateTime;
            // Stored as given. No conversion to UTC is made in this setter.
            set { this.m_OriginalLastChangedDateTime = value; }
        }

        /// <summary>
        /// Quantity in lots
        /// </summary>
        public decimal OriginalQuantity
        {
            get => this.m_OriginalQuantity;
            set { this.m_OriginalQuantity = value; }
        }

        /// <summary>
        /// Position method reference from position_methods table
        /// </summary>
        public int ?PositionMethodId
        {
            // Null means no position method was supplied, which is distinct from zero.
            set { this.m_positionMethodId = value; }
        }

        /// <summary>
        /// Quantity in lots
        /// </summary>
        public decimal Quantity
        {
            get => this.m_quantity;
            set { this.m_quantity = value; }
        }

        /// <summary>
        /// Order Status
        /// </summary>
        public OrderStatus Status
        {
            get => this.m_status;
            // An enum field accepts any integer cast to OrderStatus, including values with no
            // defined member.
            set { this.m_status = value; }
        }

        /// <summary>
        /// Type of Order
        /// </summary>
        public OrderType Type
        {
            get => this.m_type;
            set { this.m_type = value; }
        }

        /// <summary>
        /// Reason for order status code
        /// </summary>
        public int ReasonId
        {
            get => this.m_reasonId;
            set { this.m_reasonId = value; }
        }

        /// <summary>
        /// Source of updates
        /// </summary>
        public Origin Origin
        {
            get => this.m_origin;
            set { this.m_origin = value; }
        }

        /// <summary>
        /// A get-only auto-property can be assigned only by an initializer or a constructor, so it
        /// reads false unless a constructor sets it.
        /// </summary>
        public bool ShouldKeepSnapshotAlive { get; }

        /// <summary>
        /// Until a setter runs, the fields keep their C# defaults: zero for the numbers, null for
        /// the currency code and the position method, and DateTime.MinValue for both times.
        /// </summary>
        private int m_orderId;
        private int m_marketId;
        private int m_clientAccountId;
        private int m_tradingAccountId;
        private int m_currencyId;
        private string m_currencyISO;
        private int m_direction;
        private bool m_AutoRollover;
        private DateTime m_LastChangedTime;
        private decimal m_OpenPrice;
        private DateTime m_OriginalLastChangedDateTime;
        private decimal m_OriginalQuantity;
        private int ?m_positionMethodId;
        private decimal m_quantity;
        private OrderStatus m_status;
        private OrderType m_type;
        private int m_reasonId;
        private Origin m_origin;
    
        public OrdersChange Clone() => (OrdersChange)MemberwiseClone();
    }
}
