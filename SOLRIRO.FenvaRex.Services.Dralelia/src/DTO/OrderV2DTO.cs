/*
 * Holds the full state of one order as plain mutable values, with no validation and no derived
 * fields. OrderId and Version identify the order and its revision, and LastChangedDateTimeUtc
 * records when it changed. Nothing in the class compares or increments them, so putting updates in
 * order is left to the code that consumes them. Quantities, prices, charges and fill level are
 * nullable decimals, so a missing value stays null instead of becoming 0.
 */
using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    /// <summary>
    /// Order state pushed by the stream; every property reads and writes its private field
    /// unchanged.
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
        /// Declared nullable, so an order can carry no expiry kind at all; ExpiryDateTimeUtc and
        /// RfqExpiryTime are separate optional fields, and nothing here checks that they agree with
        /// this value.
        /// </summary>
        private OrderExpiryType? _orderExpiryId;

        private DateTime? _expiryDateTimeUtc;

        private TimeSpan? _rfqExpiryTime;

        /// <summary>
        /// A long, unlike the int identifiers, so values above int.MaxValue (2,147,483,647) still
        /// fit.
        /// </summary>
        private long _orderId;

        private OrderStatus _statusId;

        private int _currencyId;

        /// <summary>
        /// Kept beside Quantity, and neither is filled from the other, so a sender that omits this
        /// leaves it null even when Quantity is set.
        /// </summary>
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
        /// Stored as given, and nothing here increments it or rejects an older value, so 0 means
        /// either never set or a 0 that was actually sent.
        /// </summary>
        private int _version;

        private ExecutionVenueRequestType _requestTypeId;

        private decimal? _totalValue;

        private decimal? _orderValue;

        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue if never set, and the setter keeps whatever
        /// DateTimeKind the value has, so UTC is not enforced.
        /// </summary>
        private DateTime _lastChangedDateTimeUtc;

        public int MarketId { get { return _marketId; } set { _marketId = value; } }
        public string MarketName { get { return _marketName; } set { _marketName = value; } }
        public OrderDirectionType OrderDirectionId { get { return _orderDirectionId; } set { _orderDirectionId = value; } }
        public OrderV2Type OrderTypeId { get { return _orderTypeId; } set { _orderTypeId = value; } }
        public decimal? Quantity { get { return _quantity; } set { _quantity = value; } }
        public decimal? TriggerPrice { get { return _triggerPrice; } set { _triggerPrice = value; } }
        public ExecutionPolicyType ExecutionPolicyType { get { return _executionPolicyType; } set { _executionPolicyType = value; } }
        public OrderExpiryType? OrderExpiryId { get { return _orderExpiryId; } set { _orderExpiryId = value; } }
        public DateTime? ExpiryDateTimeUtc { get { return _expiryDateTimeUtc; } set { _expiryDateTimeUtc = value; } }
        public TimeSpan? RfqExpiryTime { get { return _rfqExpiryTime; } set { _rfqExpiryTime = value; } }
        public long OrderId { get { return _orderId; } set { _orderId = value; } }
        public OrderStatus StatusId { get { return _statusId; } set { _statusId = value; } }
        public int CurrencyId { get { return _currencyId; } set { _currencyId = value; } }
        public decimal? OriginalQuantity { get { return _originalQuantity; } set { _originalQuantity = value; } }
        public Guid? RequestId { get { return _requestId; } set { _requestId = value; } }
        public int ClientAccountId { get { return _clientAccountId; } set { _clientAccountId = value; } }
        public decimal? Tax { get { return _tax; } set { _tax = value; } }
        public decimal? Commission { get { return _commission; } set { _commission = value; } }
        public string ReasonText { get { return _reasonText; } set { _reasonText = value; } }
        public int OrderReasonId { get { return _orderReasonId; } set { _orderReasonId = value; } }
        public decimal? FxConversionCharge { get { return _fxConversionCharge; } set { _fxConversionCharge = value; } }
        public Guid? TransactionId { get { return _transactionId; } set { _transactionId = value; } }
        public decimal? FillLevel { get { return _fillLevel; } set { _fillLevel = value; } }
        public int Version { get { return _version; } set { _version = value; } }
        public ExecutionVenueRequestType RequestTypeId { get { return _requestTypeId; } set { _requestTypeId = value; } }
        public decimal? TotalValue { get { return _totalValue; } set { _totalValue = value; } }
        public decimal? OrderValue { get { return _orderValue; } set { _orderValue = value; } }
        public DateTime LastChangedDateTimeUtc { get { return _lastChangedDateTimeUtc; } set { _lastChangedDateTimeUtc = value; } }
    }
}
