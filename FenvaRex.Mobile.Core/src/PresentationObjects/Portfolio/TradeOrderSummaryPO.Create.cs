/*
 * Builds a trade-order summary from either an opened position or a placed stop/limit order. Both
 * paths copy the same values into the shared summary fields: market name, title, direction, order
 * id, quantity, knockout flag and local creation time. The position path also keeps the row as
 * PositionPO and BasePositionPO, and hides the current price when a fully closed direction is
 * given. The order path leaves PositionPO unset and always shows the current price.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    /// <summary>
    /// The summary of a trade order as its confirmation shows it: the position it opened, the market
    /// and the order's answer.
    /// </summary>
    public partial class TradeOrderSummaryPO
    {
        public TradeOrderSummaryPO(IPositionPO positionPO, IMarketPO marketPO, ITradeOrder tradeOrderResponse, IFormattedDecimal nettedEntryPrice, Direction? fullyClosedDirection = null)
            : base(positionPO.OrderInfoOrigin)
        {
            var position = positionPO.Position;
            PositionPO = positionPO;
            TransactionPO = positionPO;
            BasePositionPO = positionPO;
            MarketPO = marketPO;
            TradeOrderResponse = tradeOrderResponse;
            NettedEntryPrice = nettedEntryPrice;
            // A non-null fullyClosedDirection hides the current price further down. Left null, the
            // price stays visible.
            _fullyClosedDirection = fullyClosedDirection;
            MarketName = position.Market?.Name;
            // A position with no market gets an empty title rather than a null one.
            FormattedTitle = new FormattedText(MarketName ?? string.Empty, Enums.UILibrary.Styles.LabelStyle.Default);
            OrderDirection = position.Direction;
            DisplayOrderId = position.OrderId.ToString();
            Quantity = position.Quantity;
            _originalQuantity = position.Quantity;
            // A missing market counts as not a knockout.
            IsKnockout = position.Market?.IsKnockout ?? false;
            IsCurrentPriceVisible = _fullyClosedDirection == null;
            // The creation time is turned into local time. With Use12HourFormat it uses the
            // culture's short date-and-time pattern "g"; otherwise it uses a fixed day-first,
            // 24-hour pattern.
            _tradeCreatedLocalDate = position.CreatedAt.ToLocalTime().ToString(Use12HourFormat ? "g" : "dd/MM/yyyy HH:mm");
        }

        /// <summary>
        /// The summary of a placed stop/limit order: the order, the market and the order's answer;
        /// its price is the order's level.
        /// </summary>
        public TradeOrderSummaryPO(IOrderPO orderPO, IMarketPO marketPO, ITradeOrder tradeOrderResponse)
            : base(default)
        {
            var order = orderPO.Order;
            TransactionPO = orderPO;
            MarketPO = marketPO;
            TradeOrderResponse = tradeOrderResponse;
            // The order's trigger level takes the place of the entry price, so TryGetPrice returns
            // it whenever it is set.
            NettedEntryPrice = order.TriggerPrice;
            MarketName = order.Market?.Name;
            FormattedTitle = new FormattedText(MarketName ?? string.Empty, Enums.UILibrary.Styles.LabelStyle.Default);
            OrderDirection = order.Direction;
            DisplayOrderId = order.OrderId.ToString();
            Quantity = order.Quantity;
            _originalQuantity = order.Quantity;
            IsKnockout = order.Market?.IsKnockout ?? false;
            IsCurrentPriceVisible = true;
            _tradeCreatedLocalDate = order.CreatedAt.ToLocalTime().ToString(Use12HourFormat ? "g" : "dd/MM/yyyy HH:mm");
        }

        protected override bool TryGetPrice(out IFormattedDecimal price)
        {
            // Prefers the netted entry price and otherwise falls back to the position's open
            // price. On the order path PositionPO is null, so a null trigger price leaves no price
            // and the method returns false.
            price = NettedEntryPrice ?? PositionPO?.Position.OpenPrice;
            return price != null;
        }
    }
}
