/*
 * Describes one state change of a DMA order as mutable event data. A producer builds it with the
 * empty constructor, fills in the order identity, pricing, expiry and fill quantities through
 * setters, and hands it on. As a snapshot it reports whether it should be kept alive, which
 * depends only on whether its origin is the API. Clone lets a consumer take a field-by-field copy
 * before changing values. No property checks or derives anything, so consistency between the
 * quantity fields rests with whoever sets them.
 */
namespace FenvaRex.Domain.ChangesNotifications
{
    using System;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.ChangesNotifications.Interfaces;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Interfaces.ChangesNotifications;

    using SOLRIRO.FenvaRex.Endpoints.DMA.Enums;
    using OrderType = FenvaRex.Domain.Enums.OrderType;
    using Direction = FenvaRex.Domain.Enums.Direction;
    
    /// <summary>
    /// ISnapshot and ICloneable are met by ShouldKeepSnapshotAlive and Clone at the end of the
    /// class; the rest is plain storage.
    /// </summary>
    public class DMAOrdersChange
        : EventArgs, ISnapshot, IOriginAware, ICloneable<DMAOrdersChange>
    {
        private int _tradingAccountId;
        private string _clientOrderId;
        private string _orderId;
        private DMAOrderStatus _orderStatus;
        private ExecType _execType;
        /// <summary>
        /// An int rather than an enum, while StatusReasonId is a nullable int; the class attaches
        /// no meaning to either number.
        /// </summary>
        private int _orderRejectReason;
        private int _marketId;
        private string _symbol;
        /// <summary>
        /// Direction and OrderType are the FenvaRex.Domain.Enums types picked by the using aliases
        /// above, not any same-named types from the DMA endpoint namespace.
        /// </summary>
        private Direction _direction;
        private OrderType _orderType;
        private decimal _orderQty;
        /// <summary>
        /// Price and StopPrice are nullable, so null means no value was supplied, which is distinct
        /// from zero.
        /// </summary>
        private decimal? _price;
        private decimal? _stopPrice;
        private OrderApplicability _orderApplicability;
        /// <summary>
        /// Expiry can be given as a date-time, as a millisecond count, as both or as neither;
        /// nothing here reconciles the two.
        /// </summary>
        private DateTime? _expireDateTime;
        private long? _expireTimeMs;
        /// <summary>
        /// The fill figures are stored as given. Nothing enforces, for example, that CumulativeQty
        /// plus LeavesQty equals OrderQty: with 10 ordered and 4 filled, LeavesQty reads 6 only if
        /// the sender set it so.
        /// </summary>
        private decimal _lastQty;
        private decimal _lastPrice;
        private decimal _averagePrice;
        private decimal _cumulativeQty;
        private decimal _leavesQty;
        private string _text;
        private DateTime _transactionDateTime;
        private int? _statusReasonId;
        private Origin _origin;

        /// <summary>
        /// Leaves every field at its default: reference and nullable fields null, numeric fields
        /// zero, and every other field at its type's default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrdersChange() { }

        public int TradingAccountId
        {
            get => this._tradingAccountId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._tradingAccountId = value;
        }

        public string ClientOrderId
        {
            get => this._clientOrderId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._clientOrderId = value;
        }

        public string OrderId
        {
            get => this._orderId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderId = value;
        }

        public DMAOrderStatus OrderStatus
        {
            get => this._orderStatus;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderStatus = value;
        }

        public ExecType ExecType
        {
            get => this._execType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._execType = value;
        }

        public int OrderRejectReason
        {
            get => this._orderRejectReason;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderRejectReason = value;
        }

        public int MarketId
        {
            get => this._marketId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._marketId = value;
        }

        public string Symbol
        {
            get => this._symbol;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._symbol = value;
        }

        public Direction Direction
        {
            get => this._direction;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._direction = value;
        }

        public OrderType OrderType
        {
            get => this._orderType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderType = value;
        }

        public decimal OrderQty
        {
            get => this._orderQty;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderQty = value;
        }

        public decimal? Price
        {
            get => this._price;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._price = value;
        }

        public decimal? StopPrice
        {
            get => this._stopPrice;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._stopPrice = value;
        }

        public OrderApplicability OrderApplicability
        {
            get => this._orderApplicability;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderApplicability = value;
        }

        public DateTime? ExpireDateTime
        {
            get => this._expireDateTime;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._expireDateTime = value;
        }

        public long? ExpireTimeMs
        {
            get => this._expireTimeMs;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._expireTimeMs = value;
        }

        public decimal LastQty
        {
            get => this._lastQty;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._lastQty = value;
        }

        public decimal LastPrice
        {
            get => this._lastPrice;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._lastPrice = value;
        }

        public decimal AveragePrice
        {
            get => this._averagePrice;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._averagePrice = value;
        }

        public decimal CumulativeQty
        {
            get => this._cumulativeQty;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._cumulativeQty = value;
        }

        public decimal LeavesQty
        {
            get => this._leavesQty;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._leavesQty = value;
        }

        public string Text
        {
            get => this._text;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._text = value;
        }

        public DateTime TransactionDateTime
        {
            get => this._transactionDateTime;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._transactionDateTime = value;
        }

        public int? StatusReasonId
        {
            get => this._statusReasonId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._statusReasonId = value;
        }

        public Origin Origin
        {
            get => this._origin;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._origin = value;
        }

        /// <summary>
        /// True only when Origin equals Origin.API. No other field is read, so changing any other
        /// property never alters the answer.
        /// </summary>
        public bool ShouldKeepSnapshotAlive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._origin == Origin.API;
        }
    
        /// <summary>
        /// MemberwiseClone copies every field into a new object. Strings are shared but immutable,
        /// so assigning a property on the clone replaces only the clone's field and the original
        /// stays as it was.
        /// </summary>
        public DMAOrdersChange Clone() => (DMAOrdersChange)MemberwiseClone();
    }
}
