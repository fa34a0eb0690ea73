using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    /// <summary>
    /// What a trade placed on the ticket resulted in: the position it opened (or the order it left),
    /// with the server's reply to the trade.
    /// </summary>
    public class TradeTransactionResult : ITransactionResultBase
    {
        private readonly ITransactionResultBase _result;

        public TradeTransactionResult(ITransactionResultBase result, ITradeOrder tradeOrder)
        {
            _result = result;
            TradeOrder = tradeOrder;
        }

        /// <summary>
        /// The server's reply to the trade.
        /// </summary>
        public ITradeOrder TradeOrder { get; }

        public IMarket Market => _result.Market;

        public Direction UnderlyingDirection { get => _result.UnderlyingDirection; set => _result.UnderlyingDirection = value; }

        public Direction Direction { get => _result.Direction; set => _result.Direction = value; }

        public OrderV2Type Type => _result.Type;

        public DateTime CreatedAt => _result.CreatedAt;

        public long OrderId => _result.OrderId;

        public IFormattedDecimal Quantity => _result.Quantity;

        public IOrder StopOrder => _result.StopOrder;

        public IOrder LimitOrder => _result.LimitOrder;

        public string Reference => _result.Reference;

        public string OrderReference => _result.OrderReference;

        public StopLossType GetStopLossType() => _result.GetStopLossType();

        public decimal? GetPrice() => _result.GetPrice();

        public decimal? GetTrailingPoints() => _result.GetTrailingPoints();
    }

    /// <summary>
    /// A knockout trade's result: a trade result whose position carries its knockout level.
    /// </summary>
    public class KnockoutTransactionResult : TradeTransactionResult
    {
        public KnockoutTransactionResult(ITransactionResultBase result, ITradeOrder tradeOrder) : base(result, tradeOrder)
        {
        }
    }
}
