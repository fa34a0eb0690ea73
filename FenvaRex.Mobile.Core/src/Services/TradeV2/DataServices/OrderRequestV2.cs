/*
 * Holds, unchanged after construction, every field the order ticket supplies for a V2 order,
 * together with the factory that turns it into a trade request. The market is only known by id
 * here, so the trade request is built later through CreateTradeRequest, once a caller has looked
 * the market up. The extension class gives the same construction an async, factory-first form.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Mobile.Core.Enums.TradeV2;

namespace FenvaRex.Mobile.Core.Services.TradeV2.DataServices
{
    /// <summary>
    /// A V2 order as the ticket describes it, by market id and trading account, under the transaction id it is placed with;
    /// the trade request sent for it is built once its market is known.
    /// </summary>
    public class OrderRequestV2
    {
        /// <summary>
        /// Kept so the trade request can be built after construction, when the market object is
        /// available.
        /// </summary>
        private readonly ITradeRequestV2Factory _tradeRequestV2Factory;

        /// <summary>
        /// Nothing is checked or converted: each argument is stored as given, and nullable options
        /// stay null when the ticket leaves them out.
        /// </summary>
        public OrderRequestV2(ITradeRequestV2Factory tradeRequestV2Factory, int transactionTradingAccountId, int? dealingRateId, int marketId,
            decimal quantity, Direction direction, OrderV2Type orderType, decimal? stopDistance, decimal? limitDistance, int? stopLimitIfTouchedType,
            decimal? trailingStep, OrderExpiryType? expiryDateOption, DateTime? expiryDateTime, int? positionCloseType, decimal? trailingStopDistance,
            Guid transactionId)
        {
            _tradeRequestV2Factory = tradeRequestV2Factory;
            // The same id is handed to the factory in CreateTradeRequest, so the built trade
            // request carries the transaction id of this request.
            TransactionId = transactionId;
            TransactionTradingAccountId = transactionTradingAccountId;
            DealingRateId = dealingRateId;
            MarketId = marketId;
            Quantity = quantity;
            Direction = direction;
            OrderType = orderType;
            StopDistance = stopDistance;
            LimitDistance = limitDistance;
            StopLimitIfTouchedType = stopLimitIfTouchedType;
            TrailingStep = trailingStep;
            ExpiryDateOption = expiryDateOption;
            ExpiryDateTime = expiryDateTime;
            PositionCloseType = positionCloseType;
            TrailingStopDistance = trailingStopDistance;
        }

        public Guid TransactionId { get; }

        public int TransactionTradingAccountId { get; }

        public int? DealingRateId { get; }

        public int MarketId { get; }

        public decimal Quantity { get; }

        public Direction Direction { get; }

        public OrderV2Type OrderType { get; }

        public decimal? StopDistance { get; }

        public decimal? LimitDistance { get; }

        public int? StopLimitIfTouchedType { get; }

        public decimal? TrailingStep { get; }

        public OrderExpiryType? ExpiryDateOption { get; }

        public DateTime? ExpiryDateTime { get; }

        public int? PositionCloseType { get; }

        public decimal? TrailingStopDistance { get; }

        /// <summary>
        /// Only Direction, Quantity, the given market and TransactionId reach the factory. Stop and
        /// limit distances, expiry, trailing values, dealing rate and account id are held here but
        /// not passed by this call. Each call goes to the factory again.
        /// </summary>
        public ITradeRequestV2 CreateTradeRequest(IMarket market) =>
            _tradeRequestV2Factory.Create(Direction, Quantity, market, TransactionId);
    }

    public static class TradeRequestV2FactoryExtensions
    {
        /// <summary>
        /// Wraps the constructor in Task.FromResult, so the task is already complete when returned
        /// and no work is awaited. The extended factory becomes the request's factory, and the
        /// other arguments keep the constructor's order.
        /// </summary>
        public static Task<OrderRequestV2> CreateOrderRequestV2Async(this ITradeRequestV2Factory factory, int transactionTradingAccountId,
            int? dealingRateId, int marketId, decimal quantity, Direction direction, OrderV2Type orderType, decimal? stopDistance,
            decimal? limitDistance, int? stopLimitIfTouchedType, decimal? trailingStep, OrderExpiryType? expiryDateOption,
            DateTime? expiryDateTime, int? positionCloseType, decimal? trailingStopDistance, Guid transactionId) =>
            Task.FromResult(new OrderRequestV2(factory, transactionTradingAccountId, dealingRateId, marketId, quantity, direction, orderType,
                stopDistance, limitDistance, stopLimitIfTouchedType, trailingStep, expiryDateOption, expiryDateTime, positionCloseType,
                trailingStopDistance, transactionId));
    }
}
