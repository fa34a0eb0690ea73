#region using

using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

#endregion

namespace FenvaRex.Domain.ChangesNotifications
{
    /// <summary>
    /// Carries one order update as event data. Every property here is write-only, so values can be
    /// assigned but not read back through these members. Fields left unassigned keep their
    /// defaults: null for the nullable ones, zero or the first enum value for the rest.
    /// </summary>
    public class OrderV2Change : EventArgs, ICloneable<OrderV2Change>, ISnapshot, IOriginAware
    {
        private int m_MarketId;
        private string m_MarketName;
        private Direction m_OrderDirectionId;
        private OrderV2Type m_OrderTypeId;
        /// <summary>
        /// The nullable decimals can stay null, which is distinct from zero. Consumers should not
        /// treat a missing quantity, price or charge as 0.
        /// </summary>
        private decimal? m_Quantity;
        private decimal? m_TriggerPrice;
        private OrderExpiryType? m_OrderExpiryId;
        private ExecutionPolicyType m_ExecutionPolicyType;
        /// <summary>
        /// This value is in UTC, as its name says. Assign a UTC DateTime here, not local time.
        /// </summary>
        private DateTime? m_ExpiryDateTimeUtc;
        /// <summary>
        /// This is a duration, not a point in time, unlike ExpiryDateTimeUtc.
        /// </summary>
        private TimeSpan? m_RfqExpiryTime;
        private long m_OrderId;
        private OrderStatus m_StatusId;
        private int m_CurrencyId;
        private decimal? m_OriginalQuantity;
        private Guid? m_RequestId;
        private int m_ClientAccountId;
        private decimal? m_Tax;
        private decimal? m_Commission;
        private string m_ReasonText;
        private int m_OrderReasonId;
        private decimal? m_FxConversionCharge;
        private Origin m_Origin;
        private Guid? m_TransactionId;
        private decimal? m_FillLevel;
        /// <summary>
        /// Version is a plain int with no ordering check here. Comparing two updates for staleness
        /// is left to whoever holds them.
        /// </summary>
        private int m_Version;
        private decimal? m_TotalValue;
        private decimal? m_OrderValue;
        /// <summary>
        /// This field is non-nullable, so an update that never sets it carries DateTime.MinValue.
        /// </summary>
        private DateTime m_LastChangedDateTimeUtc;
        private ExecutionVenueRequestType m_RequestTypeId;

        public int MarketId
        {
            set => m_MarketId = value;
        }

        public string MarketName
        {
            set => m_MarketName = value;
        }

        public Direction OrderDirectionId
        {
            set => m_OrderDirectionId = value;
        }

        public OrderV2Type OrderTypeId
        {
            set => m_OrderTypeId = value;
        }

        public decimal? Quantity
        {
            set => m_Quantity = value;
        }

        public decimal? TriggerPrice
        {
            set => m_TriggerPrice = value;
        }

        public OrderExpiryType? OrderExpiryId
        {
            set => m_OrderExpiryId = value;
        }

        public ExecutionPolicyType ExecutionPolicyType
        {
            set => m_ExecutionPolicyType = value;
        }

        public DateTime? ExpiryDateTimeUtc
        {
            set => m_ExpiryDateTimeUtc = value;
        }

        public TimeSpan? RfqExpiryTime
        {
            set => m_RfqExpiryTime = value;
        }
        public long OrderId
        {
            set => m_OrderId = value;
        }

        public OrderStatus StatusId
        {
            set => m_StatusId = value;
        }

        public int CurrencyId
        {
            set => m_CurrencyId = value;
        }

        public decimal? OriginalQuantity
        {
            set => m_OriginalQuantity = value;
        }

        public Guid? RequestId
        {
            set => m_RequestId = value;
        }

        public int ClientAccountId
        {
            set => m_ClientAccountId = value;
        }

        public decimal? Tax
        {
            set => m_Tax = value;
        }

        public decimal? Commission
        {
            set => m_Commission = value;
        }

        public string ReasonText
        {
            set => m_ReasonText = value;
        }

        public int OrderReasonId
        {
            set => m_OrderReasonId = value;
        }

        public decimal? FxConversionCharge
        {
            set => m_FxConversionCharge = value;
        }

        public Origin Origin
        {
            set => m_Origin = value;
        }

        /// <summary>
        /// No constructor or initializer sets this get-only auto-property, so it is always false
        /// for this class.
        /// </summary>
        public bool ShouldKeepSnapshotAlive { get; }

        public Guid? TransactionId
        {
            set => m_TransactionId = value;
        }

        public decimal? FillLevel
        {
            set => m_FillLevel = value;
        }

        public int Version
        {
            set => m_Version = value;
        }

        public decimal? TotalValue
        {
            set => m_TotalValue = value;
        }

        public decimal? OrderValue
        {
            set => m_OrderValue = value;
        }

        public DateTime LastChangedDateTimeUtc
        {
            set => m_LastChangedDateTimeUtc = value;
        }

        public ExecutionVenueRequestType RequestTypeId
        {
            set => m_RequestTypeId = value;
        }
    }
}
