using System;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Endpoints.DMA.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    public class DMAOrderDTO
    {
        /// <summary>
        /// Trading Account ID
        /// </summary>
        private int _tradingAccountId;

        /// <summary>
        /// Trading Account ID
        /// </summary>
        public int TradingAccountId { [MethodImpl(MethodImplOptions.NoInlining)] set => _tradingAccountId = value; }

        /// <summary>
        /// ClientOrderId
        /// </summary>
        private string _clientOrderId;

        /// <summary>
        /// ClientOrderId
        /// </summary>
        public string ClientOrderId { [MethodImpl(MethodImplOptions.NoInlining)] set => _clientOrderId = value; }

        /// <summary>
        /// OrderID
        /// </summary>
        private string _orderId;

        /// <summary>
        /// OrderID
        /// </summary>
        public string OrderId { [MethodImpl(MethodImplOptions.NoInlining)] set => _orderId = value; }

        /// <summary>
        /// Order Status
        /// </summary>
        private OrderStatus _orderStatus;

        /// <summary>
        /// Order Status
        /// </summary>
        public OrderStatus OrderStatus { [MethodImpl(MethodImplOptions.NoInlining)] set => _orderStatus = value; }

        /// <summary>
        /// Execution Type
        /// </summary>
        private ExecType _execType;

        /// <summary>
        /// Execution Type
        /// </summary>
        public ExecType ExecType { [MethodImpl(MethodImplOptions.NoInlining)] set => _execType = value; }

        /// <summary>
        /// Order Reject Reason
        /// </summary>
        private int _orderRejectReason;

        /// <summary>
        /// Order Reject Reason
        /// </summary>
        public int OrderRejectReason { [MethodImpl(MethodImplOptions.NoInlining)] set => _orderRejectReason = value; }

        /// <summary>
        /// Market Id
        /// </summary>
        private long? _marketId;

        /// <summary>
        /// Market Id
        /// </summary>
        public long? MarketId { [MethodImpl(MethodImplOptions.NoInlining)] set => _marketId = value; }

        /// <summary>
        /// Symbol
        /// </summary>
        private string _symbol;

        /// <summary>
        /// Symbol
        /// </summary>
        public string Symbol { [MethodImpl(MethodImplOptions.NoInlining)] set => _symbol = value; }

        /// <summary>
        /// Buy or Sell instrument
        /// </summary>
        private Direction _buySell;

        /// <summary>
        /// Buy or Sell instrument
        /// </summary>
        public Direction BuySell { [MethodImpl(MethodImplOptions.NoInlining)] set => _buySell = value; }

        /// <summary>
        /// OrderType
        /// </summary>
        private OrderType _orderType;

        /// <summary>
        /// OrderType
        /// </summary>
        public OrderType OrderType { [MethodImpl(MethodImplOptions.NoInlining)] set => _orderType = value; }

        /// <summary>
        /// OrderQty
        /// </summary>
        private decimal _orderQty;

        /// <summary>
        /// OrderQty
        /// </summary>
        public decimal OrderQty { [MethodImpl(MethodImplOptions.NoInlining)] set => _orderQty = value; }

        /// <summary>
        /// Price
        /// </summary>
        private decimal? _price;

        /// <summary>
        /// Price
        /// </summary>
        public decimal? Price { [MethodImpl(MethodImplOptions.NoInlining)] set => _price = value; }

        /// <summary>
        /// Stop Price
        /// </summary>
        private decimal? _stopPrice;

        /// <summary>
        /// Stop Price
        /// </summary>
        public decimal? StopPrice { [MethodImpl(MethodImplOptions.NoInlining)] set => _stopPrice = value; }

        /// <summary>
        /// TimeInForce
        /// </summary>
        private TimeInForce _timeInForce;

        /// <summary>
        /// TimeInForce
        /// </summary>
        public TimeInForce TimeInForce { [MethodImpl(MethodImplOptions.NoInlining)] set => _timeInForce = value; }

        /// <summary>
        /// ExpireDateTime
        /// </summary>
        private DateTime? _expireDateTime;

        /// <summary>
        /// ExpireDateTime
        /// </summary>
        public DateTime? ExpireDateTime { [MethodImpl(MethodImplOptions.NoInlining)] set => _expireDateTime = value; }

        /// <summary>
        /// ExpireTimeMs
        /// </summary>
        private long? _expireTimeMs;

        /// <summary>
        /// ExpireTimeMs
        /// </summary>
        public long? ExpireTimeMs { [MethodImpl(MethodImplOptions.NoInlining)] set => _expireTimeMs = value; }

        /// <summary>
        /// Last Quantity
        /// </summary>
        private decimal _lastQty;

        /// <summary>
        /// Last Quantity
        /// </summary>
        public decimal LastQty { [MethodImpl(MethodImplOptions.NoInlining)] set => _lastQty = value; }

        /// <summary>
        /// Last Price
        /// </summary>
        private decimal _lastPrice;

        /// <summary>
        /// Last Price
        /// </summary>
        public decimal LastPrice { [MethodImpl(MethodImplOptions.NoInlining)] set => _lastPrice = value; }

        /// <summary>
        /// Average Price
        /// </summary>
        private decimal _averagePrice;

        /// <summary>
        /// Average Price
        /// </summary>
        public decimal AveragePrice { [MethodImpl(MethodImplOptions.NoInlining)] set => _averagePrice = value; }

        /// <summary>
        /// Cumulative Quantity
        /// </summary>
        private decimal _cumulativeQty;

        /// <summary>
        /// Cumulative Quantity
        /// </summary>
        public decimal CumulativeQty { [MethodImpl(MethodImplOptions.NoInlining)] set => _cumulativeQty = value; }

        /// <summary>
        /// Leaves Quantity
        /// </summary>
        private decimal _leavesQty;

        /// <summary>
        /// Leaves Quantity
        /// </summary>
        public decimal LeavesQty { [MethodImpl(MethodImplOptions.NoInlining)] set => _leavesQty = value; }

        /// <summary>
        /// Free text
        /// </summary>
        private string _text;

        /// <summary>
        /// Free text
        /// </summary>
        public string Text { [MethodImpl(MethodImplOptions.NoInlining)] set => _text = value; }

        /// <summary>
        /// Transaction DateTime
        /// </summary>
        private DateTime _transactionDateTime;

        /// <summary>
        /// Transaction DateTime
        /// </summary>
        public DateTime TransactionDateTime { [MethodImpl(MethodImplOptions.NoInlining)] set => _transactionDateTime = value; }

        /// <summary>
        /// Status Reason Id
        /// </summary>
        private int? _statusReasonId;

        /// <summary>
        /// Status Reason Id
        /// </summary>
        public int? StatusReasonId { [MethodImpl(MethodImplOptions.NoInlining)] set => _statusReasonId = value; }

        public int? CloseReason { get; set; }
        public decimal? ClosePrice { get; set; }
        public int? CurrencyId { get; set; }
        public int? OrderRouteSuppLevelClient { get; set; }
        public decimal? GrossProfitAndLoss { get; set; }
        public long? Id { get; set; }
        public bool? IsCloseBet { get; set; }
        public bool? IsOpenBet { get; set; }
        public decimal? Level { get; set; }
        public decimal? Margin { get; set; }
        public DateTime? ProvGTDTime { get; set; }
        public bool? ProvIfd { get; set; }
        public bool? ProvIfDone { get; set; }
        public decimal? ProvLimitOrderDistance { get; set; }
        public bool? ProvOtc { get; set; }
        public decimal? ProvStopLimitOrderDistance { get; set; }
        public decimal? ProvStopOrderDistance { get; set; }
        public bool? ProvTrailingStop { get; set; }
        public bool? ProvGTDisClientDate { get; set; }
        public int? Validity { get; set; }
        public decimal? Quantity { get; set; }
        public int? Status { get; set; }
        public long? IfDoneParentOrderId { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrderDTO()
        {
        }
    }
}
