namespace FenvaRex.Domain.ChangesNotifications
{
    using System;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.ChangesNotifications.Interfaces;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Interfaces;

    using SOLRIRO.FenvaRex.Endpoints.DMA.Enums;
    
    /// <summary>
    /// One direct-market-access order update. Whether its snapshot is kept depends only on Origin.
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
        /// This is a non-nullable int, so it reads 0 when unset. StatusReasonId is nullable and
        /// stays null instead.
        /// </summary>
        private int _orderRejectReason;
        private int _marketId;
        private string _symbol;
        private Direction _direction;
        private OrderType _orderType;
        private decimal _orderQty;
        /// <summary>
        /// Price and StopPrice are nullable, so null means no price was supplied. Do not read it as
        /// zero.
        /// </summary>
        private decimal? _price;
        private decimal? _stopPrice;
        private OrderApplicability _orderApplicability;
        /// <summary>
        /// Expiry can arrive as a DateTime, as milliseconds, or not at all. Both fields are
        /// nullable and are stored independently of each other.
        /// </summary>
        private DateTime? _expireDateTime;
        private long? _expireTimeMs;
        private decimal _lastQty;
        private decimal _lastPrice;
        private decimal _averagePrice;
        private decimal _cumulativeQty;
        private decimal _leavesQty;
        private string _text;
        /// <summary>
        /// This is not nullable, so an update that never sets it holds DateTime.MinValue.
        /// </summary>
        private DateTime _transactionDateTime;
        private int? _statusReasonId;
        private Origin _origin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrdersChange() { }

        public int TradingAccountId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._tradingAccountId = value;
        }

        public string ClientOrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._clientOrderId = value;
        }

        public string OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderId = value;
        }

        public DMAOrderStatus OrderStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderStatus = value;
        }

        public ExecType ExecType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._execType = value;
        }

        public int OrderRejectReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderRejectReason = value;
        }

        public int MarketId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._marketId = value;
        }

        public string Symbol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._symbol = value;
        }

        public Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._direction = value;
        }

        public OrderType OrderType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderType = value;
        }

        public decimal OrderQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderQty = value;
        }

        public decimal? Price
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._price = value;
        }

        public decimal? StopPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._stopPrice = value;
        }

        public OrderApplicability OrderApplicability
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderApplicability = value;
        }

        public DateTime? ExpireDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._expireDateTime = value;
        }

        public long? ExpireTimeMs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._expireTimeMs = value;
        }

        public decimal LastQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._lastQty = value;
        }

        public decimal LastPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._lastPrice = value;
        }

        public decimal AveragePrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._averagePrice = value;
        }

        public decimal CumulativeQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._cumulativeQty = value;
        }

        public decimal LeavesQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._leavesQty = value;
        }

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._text = value;
        }

        public DateTime TransactionDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._transactionDateTime = value;
        }

        public int? StatusReasonId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._statusReasonId = value;
        }

        public Origin Origin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._origin = value;
        }

        /// <summary>
        /// This is true only when Origin is API; every other origin gives false. If Origin is never
        /// assigned, the field keeps the enum's default value, and that value decides the result.
        /// </summary>
        public bool ShouldKeepSnapshotAlive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._origin == Origin.API;
        }
    }
}
