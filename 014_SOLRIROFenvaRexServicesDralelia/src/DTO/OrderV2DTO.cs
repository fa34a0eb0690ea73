using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Order state pushed by the stream; every property is write-only and stores into its private
    /// field unchanged.
    /// </summary>
    public class OrderV2DTO
    {
        private int _marketId;

        private string _marketName;

        private OrderDirectionType _orderDirectionId;

        private OrderV2Type _orderTypeId;

        private decimal? _quantity;

        private decimal? _triggerPrice;

        private ExecutionPolicyType _executionPolicyType;

        /// <summary>
        /// Expiry type, expiry time and RFQ expiry are nullable, so an order without expiry keeps
        /// null in each.
        /// </summary>
        private OrderExpiryType? _orderExpiryId;

        private DateTime? _expiryDateTimeUtc;

        private TimeSpan? _rfqExpiryTime;

        /// <summary>
        /// Order id is a long while market, currency and account ids are int; narrowing it would
        /// truncate large ids.
        /// </summary>
        private long _orderId;

        private OrderStatus _statusId;

        private int _currencyId;

        private decimal? _originalQuantity;

        private Guid? _requestId;

        private int _clientAccountId;

        private decimal? _tax;

        private decimal? _commission;

        private string _reasonText;

        private int _orderReasonId;

        private decimal? _fxConversionCharge;

        private Guid? _transactionId;

        private decimal? _fillLevel;

        /// <summary>
        /// Version and last-changed time are non-nullable; if the server omits them they hold 0 and
        /// DateTime.MinValue.
        /// </summary>
        private int _version;

        private ExecutionVenueRequestType _requestTypeId;

        private decimal? _totalValue;

        private decimal? _orderValue;

        private DateTime _lastChangedDateTimeUtc;

        public int MarketId { set { _marketId = value; } }
        public string MarketName { set { _marketName = value; } }
        public OrderDirectionType OrderDirectionId { set { _orderDirectionId = value; } }
        public OrderV2Type OrderTypeId { set { _orderTypeId = value; } }
        public decimal? Quantity { set { _quantity = value; } }
        public decimal? TriggerPrice { set { _triggerPrice = value; } }
        public ExecutionPolicyType ExecutionPolicyType { set { _executionPolicyType = value; } }
        public OrderExpiryType? OrderExpiryId { set { _orderExpiryId = value; } }
        /// <summary>
        /// The setter stores the DateTime as given and does not change its Kind or convert it to
        /// UTC.
        /// </summary>
        public DateTime? ExpiryDateTimeUtc { set { _expiryDateTimeUtc = value; } }
        public TimeSpan? RfqExpiryTime { set { _rfqExpiryTime = value; } }
        public long OrderId { set { _orderId = value; } }
        public OrderStatus StatusId { set { _statusId = value; } }
        public int CurrencyId { set { _currencyId = value; } }
        /// <summary>
        /// Kept apart from Quantity so both the original and the current size survive an update.
        /// </summary>
        public decimal? OriginalQuantity { set { _originalQuantity = value; } }
        public Guid? RequestId { set { _requestId = value; } }
        public int ClientAccountId { set { _clientAccountId = value; } }
        public decimal? Tax { set { _tax = value; } }
        public decimal? Commission { set { _commission = value; } }
        public string ReasonText { set { _reasonText = value; } }
        public int OrderReasonId { set { _orderReasonId = value; } }
        public decimal? FxConversionCharge { set { _fxConversionCharge = value; } }
        public Guid? TransactionId { set { _transactionId = value; } }
        public decimal? FillLevel { set { _fillLevel = value; } }
        public int Version { set { _version = value; } }
        public ExecutionVenueRequestType RequestTypeId { set { _requestTypeId = value; } }
        public decimal? TotalValue { set { _totalValue = value; } }
        public decimal? OrderValue { set { _orderValue = value; } }
        public DateTime LastChangedDateTimeUtc { set { _lastChangedDateTimeUtc = value; } }
    }
}
