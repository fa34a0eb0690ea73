using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications
{
    public partial class OrderSimulatedV2Change : EventArgs, ICloneable<OrderSimulatedV2Change>, ISnapshot, IOriginAware
    {

        /// <summary>
        /// Market Identifier
        /// </summary>
        public int MarketId
        {
            get => this.m_marketId;
            set { this.m_marketId = value; }
        }

        /// <summary>
        /// Trading direction (Buy/Sell)
        /// </summary>
        public Direction OrderDirectionId
        {
            get => this.m_direction;
            // The enum is stored as given, so values outside the defined Direction members are
            // kept.
            set { this.m_direction = value; }
        }

        /// <summary>
        /// Quantity in lots
        /// </summary>
        public decimal? Quantity
        {
            get => this.m_quantity;
            // Null means no quantity was supplied, which differs from an explicit zero.
            set { this.m_quantity = value; }
        }

        /// <summary>
        /// Null when no commission was supplied. Zero is kept as a separate value.
        /// </summary>
        public decimal? Commission
        {
            get => this.m_commission;
            set { this.m_commission = value; }
        }

        /// <summary>
        /// FX or Stamp duty (not currently supported) 
        /// </summary>
        public decimal? Tax
        {
            get => this.m_tax;
            set { this.m_tax = value; }
        }

        /// <summary>
        /// A unique user defined id that can be used to identify a specific order that is passed to it on the back from the server
        /// </summary>
        public Guid ?RequestId
        {
            // Stored as given. Nothing here checks that it is unique or non-empty.
            set { this.m_requestId = value; }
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
        /// Reason for order status code
        /// </summary>
        public int OrderReasonId
        {
            get => this.m_orderReasonId;
            set { this.m_orderReasonId = value; }
        }
        
        /// <summary>
        /// Status reason text
        /// </summary>
        public string ReasonText
        {
            get => this.m_reasonText;
            // Free text stored unchanged, and it may be null.
            set { this.m_reasonText = value; }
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
        /// This identifier identifies a client submitted request. The value will be the same for all
        /// OrderSimulatedV2Change and OrderRejectionV2Change messages that relate to the same request.
        /// </summary>
        public Guid ?TransactionId
        {
            // Nothing here ties this to RequestId. The two identifiers are stored independently.
            set { m_transactionId = value; }
        }

        /// <summary>
        /// Order Status
        /// </summary>
        public OrderStatus StatusId
        {
            get => this.m_statusId;
            set { this.m_statusId = value; }
        }

        /// <summary>
        /// Trigger level for pending order
        /// Null or zero if not relevant or not available
        /// </summary>
        public decimal? TriggerPrice
        {
            get => this.m_triggerPrice;
            set { this.m_triggerPrice = value; }
        }

        /// <summary>
        /// Quantity times price
        /// </summary>
        public decimal? TotalValue
        {
            get => this.m_totalValue;
            // The value is not derived here. By the rule in the summary, 2 lots at a price of 1.5
            // give 3.
            set { this.m_totalValue = value; }
        }

        /// <summary>
        /// Order value in the currency of the order
        /// </summary>
        public decimal? OrderValue
        {
            get => this.m_orderValue;
            set { this.m_orderValue = value; }
        }

        /// <summary>
        /// A conversion amount applied to the client currency
        /// Derives from the client account base currency and the currency of the order (i.e. client currency)
        /// </summary>
        public decimal? FxConversion
        {
            get => this.m_fxConversion;
            set { this.m_fxConversion = value; }
        }

        /// <summary>
        /// A get-only auto-property can be assigned only by an initializer or a constructor, so it
        /// reads false unless a constructor sets it.
        /// </summary>
        public bool ShouldKeepSnapshotAlive { get; }

        /// <summary>
        /// Until set, the fields keep their defaults: zero for MarketId, ClientAccountId and
        /// OrderReasonId, the zero value of Direction and OrderStatus, and null for every nullable
        /// amount, identifier and ReasonText.
        /// </summary>
        private int m_marketId;
        private Direction m_direction;
        private decimal? m_quantity;
        private decimal? m_commission;
        private decimal? m_tax;
        private Guid ?m_requestId;
        private int m_clientAccountId;
        private int m_orderReasonId;
        private string m_reasonText;
        private Origin m_origin;
        private Guid ?m_transactionId;
        private OrderStatus m_statusId;
        private decimal? m_triggerPrice;
        private decimal? m_totalValue;
        private decimal? m_orderValue;
        private decimal? m_fxConversion;
    
        public OrderSimulatedV2Change Clone() => (OrderSimulatedV2Change)MemberwiseClone();
    }
}
