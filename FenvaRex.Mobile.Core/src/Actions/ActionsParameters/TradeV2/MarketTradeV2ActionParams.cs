/*
 * Describes a plain market order: only the account, market, size and side vary, every distance,
 * expiry and optional id is null, and both order-type views report Market.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    /// <summary>
    /// A market order of a size and side on a trading account, with no distances or expiry, under a new transaction id.
    /// </summary>
    public sealed class MarketTradeV2ActionParams : IPlaceTradeV2ActionParams, IPlaceOrderV2ActionParamsBase
    {
        public MarketTradeV2ActionParams(int tradingAccountId, IMarket market, decimal quantity, Direction direction)
        {
            TransactionTradingAccountId = tradingAccountId;
            Market = market;
            Quantity = quantity;
            Direction = direction;
        }

        public int? AccountOperatorId => null;

        public int TransactionTradingAccountId { get; }

        public int? DealingRateId => null;

        public IMarket Market { get; }

        /// <summary>
        /// Read from Market on each access, so a null market throws here rather than in the
        /// constructor.
        /// </summary>
        public int MarketId => Market.Id;

        /// <summary>
        /// The explicit implementation returns the endpoint enum, while the public OrderType
        /// returns the mobile enum, so a caller sees whichever one its reference type selects.
        /// </summary>
        SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type IPlaceOrderV2ActionParamsBase.OrderType => SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type.Market;

        /// <summary>
        /// Generated once per instance, so repeated reads agree and each instance gets its own id.
        /// </summary>
        public Guid TransactionId { get; } = Guid.NewGuid();

        public decimal Quantity { get; }

        /// <summary>
        /// Init-only, so it stays null unless set in an object initializer.
        /// </summary>
        public FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces.IOrderSummaryV2PO OrderSummaryPO { get; init; }

        public Direction Direction { get; }

        public Enums.TradeV2.OrderV2Type OrderType => Enums.TradeV2.OrderV2Type.Market;

        public decimal? StopDistance => null;

        public decimal? LimitDistance => null;

        public int? StopLimitIfTouchedType => null;

        public decimal? TrailingStep => null;

        public OrderExpiryType? ExpiryDateOption => null;

        public DateTime? ExpiryDateTime => null;

        public int? PositionCloseType => null;

        public decimal? TrailingStopDistance => null;
    }
}
