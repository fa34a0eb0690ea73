/*
 * Carries a snapshot of one order as event data, and every field is set and read through a plain
 * property with no checks. Two properties are worked out on read: ChangeType from RequestTypeId
 * and StatusId, and Delivered from StatusId. Each is derived only until a caller sets it, after
 * which the stored value wins. Clone makes a shallow copy, so the copy keeps any pinned ChangeType
 * or Delivered and shares the reference-typed members with the original.
 */
#region using

using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
using ExecutionPolicyType = FenvaRex.Domain.Enums.ExecutionPolicyType;
using OrderExpiryType = FenvaRex.Domain.Enums.OrderExpiryType;

#endregion

namespace FenvaRex.Domain.ChangesNotifications
{
    /// <summary>
    /// Implements ISnapshot and IOriginAware by exposing ShouldKeepSnapshotAlive and Origin. Apart
    /// from the two derived properties nothing here validates or links values, so an OrderId of 0
    /// or a null MarketName passes through as it is.
    /// </summary>
    public class OrderV2Change : EventArgs, ICloneable<OrderV2Change>, ISnapshot, IOriginAware
    {
        private int m_MarketId;
        private string m_MarketName;
        private Direction m_OrderDirectionId;
        private OrderV2Type m_OrderTypeId;
        private decimal? m_Quantity;
        private decimal? m_TriggerPrice;
        private OrderExpiryType? m_OrderExpiryId;
        private ExecutionPolicyType m_ExecutionPolicyType;
        private DateTime? m_ExpiryDateTimeUtc;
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
        private int m_Version;
        private decimal? m_TotalValue;
        private decimal? m_OrderValue;
        private DateTime m_LastChangedDateTimeUtc;
        private ExecutionVenueRequestType m_RequestTypeId;

        public int MarketId
        {
            get => this.m_MarketId;
            set => m_MarketId = value;
        }

        public string MarketName
        {
            get => this.m_MarketName;
            set => m_MarketName = value;
        }

        public Direction OrderDirectionId
        {
            get => this.m_OrderDirectionId;
            set => m_OrderDirectionId = value;
        }

        public OrderV2Type OrderTypeId
        {
            get => this.m_OrderTypeId;
            set => m_OrderTypeId = value;
        }

        public decimal? Quantity
        {
            get => this.m_Quantity;
            set => m_Quantity = value;
        }

        public decimal? TriggerPrice
        {
            get => this.m_TriggerPrice;
            set => m_TriggerPrice = value;
        }

        public OrderExpiryType? OrderExpiryId
        {
            get => this.m_OrderExpiryId;
            set => m_OrderExpiryId = value;
        }

        public ExecutionPolicyType ExecutionPolicyType
        {
            get => this.m_ExecutionPolicyType;
            set => m_ExecutionPolicyType = value;
        }

        public DateTime? ExpiryDateTimeUtc
        {
            get => this.m_ExpiryDateTimeUtc;
            set => m_ExpiryDateTimeUtc = value;
        }

        public TimeSpan? RfqExpiryTime
        {
            get => this.m_RfqExpiryTime;
            set => m_RfqExpiryTime = value;
        }
        public long OrderId
        {
            get => this.m_OrderId;
            set => m_OrderId = value;
        }

        public OrderStatus StatusId
        {
            get => this.m_StatusId;
            set => m_StatusId = value;
        }

        public int CurrencyId
        {
            get => this.m_CurrencyId;
            set => m_CurrencyId = value;
        }

        public decimal? OriginalQuantity
        {
            get => this.m_OriginalQuantity;
            set => m_OriginalQuantity = value;
        }

        public Guid? RequestId
        {
            get => this.m_RequestId;
            set => m_RequestId = value;
        }

        public int ClientAccountId
        {
            get => this.m_ClientAccountId;
            set => m_ClientAccountId = value;
        }

        public decimal? Tax
        {
            get => this.m_Tax;
            set => m_Tax = value;
        }

        public decimal? Commission
        {
            get => this.m_Commission;
            set => m_Commission = value;
        }

        public string ReasonText
        {
            get => this.m_ReasonText;
            set => m_ReasonText = value;
        }

        public int OrderReasonId
        {
            get => this.m_OrderReasonId;
            set => m_OrderReasonId = value;
        }

        public decimal? FxConversionCharge
        {
            get => this.m_FxConversionCharge;
            set => m_FxConversionCharge = value;
        }

        public Origin Origin
        {
            get => this.m_Origin;
            set => m_Origin = value;
        }

        /// <summary>
        /// Get-only, with no initializer and no constructor in this class, so it reads false for
        /// every instance and every clone.
        /// </summary>
        public bool ShouldKeepSnapshotAlive { get; }

        public Guid? TransactionId
        {
            get => this.m_TransactionId;
            set => m_TransactionId = value;
        }

        public decimal? FillLevel
        {
            get => this.m_FillLevel;
            set => m_FillLevel = value;
        }

        public int Version
        {
            get => this.m_Version;
            set => m_Version = value;
        }

        public decimal? TotalValue
        {
            get => this.m_TotalValue;
            set => m_TotalValue = value;
        }

        public decimal? OrderValue
        {
            get => this.m_OrderValue;
            set => m_OrderValue = value;
        }

        public DateTime LastChangedDateTimeUtc
        {
            get => this.m_LastChangedDateTimeUtc;
            set => m_LastChangedDateTimeUtc = value;
        }

        public ExecutionVenueRequestType RequestTypeId
        {
            get => this.m_RequestTypeId;
            set => m_RequestTypeId = value;
        }
    
        /// <summary>
        /// What the change answers; None for an order's own updates.
        /// </summary>
        public OrderV2ChangeType ChangeType
        {
            // Derivation runs on every read while _changeType is null, so later changes to
            // RequestTypeId or StatusId change the result. An AmendOrder request maps to
            // ChangedByUser whatever the status. A CancelOrder request with StatusId Cancelled
            // gives DeletedByUserSuccess, and the same request with Rejected gives
            // DeletedByUserFailure. Any other request type gives None.
            get => _changeType ?? (RequestTypeId switch
            {
                ExecutionVenueRequestType.AmendOrder => OrderV2ChangeType.ChangedByUser,
                ExecutionVenueRequestType.CancelOrder => StatusId == OrderStatus.Cancelled ? OrderV2ChangeType.DeletedByUserSuccess : OrderV2ChangeType.DeletedByUserFailure,
                _ => OrderV2ChangeType.None
            });
            // Setting pins the value for good, because the setter takes a non-nullable value and
            // can never put _changeType back to null. Even assigning the value the derivation
            // would give stops it from following later status changes.
            set => _changeType = value;
        }

        /// <summary>
        /// Null means no caller has set it, which makes the getter fall back to the request-type
        /// mapping.
        /// </summary>
        private OrderV2ChangeType? _changeType;

        /// <summary>
        /// Whether the user's amend or delete reached the market: unless told otherwise, an order the market did not reject.
        /// </summary>
        public bool Delivered
        {
            // With nothing stored, only StatusId Rejected gives false and any other status,
            // Cancelled for example, gives true. The result follows StatusId on each read.
            get => _delivered ?? StatusId != OrderStatus.Rejected;
            // Once set, the stored value overrides the status check for good, as with ChangeType.
            set => _delivered = value;
        }

        private bool? _delivered;

        /// <summary>
        /// The ids of the orders linked to this one that the change also touched; null when it touched none.
        /// </summary>
        public System.Collections.Generic.IList<long> OrderLinkV2NotificationList { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field, including the nullable _changeType and _delivered
        /// overrides and the auto-property backing fields, but not the objects they point to. The
        /// clone and the original share one OrderLinkV2NotificationList instance, so an id added
        /// through either shows in both. Strings are immutable, so sharing MarketName and
        /// ReasonText has no such effect.
        /// </summary>
        public OrderV2Change Clone() => (OrderV2Change)MemberwiseClone();
    }
}
