using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    /// <summary>
    /// A crypto market trade as its ticket places it: a number of units, or a value (in <see cref="ValueCurrency"/>) that
    /// buys or sells the units it is worth at the market's price for the side, at the ticket's size precision.
    /// </summary>
    public sealed class PlaceTradeV2ActionParams : IPlaceTradeV2ActionParams
    {
        private readonly MarketTradeV2ActionParams _trade;

        public PlaceTradeV2ActionParams(IMarket market, Direction direction, int tradingAccountId, ushort submitTimeoutInSeconds)
        {
            _trade = new MarketTradeV2ActionParams(tradingAccountId, market, 0, direction);
        }

        public IMarket Market => _trade.Market;

        public string Currency { get; init; }

        /// <summary>
        /// What was entered: units, or a value when <see cref="IsTradeByValue"/>.
        /// </summary>
        public decimal Quantity { get; init; }

        public decimal ValueQuantity { get; init; }

        public string ValueCurrency { get; init; }

        public bool IsTradeByValue { get; init; }

        public int QuantityDecimalPlaces { get; init; }

        decimal IPlaceTradeV2ActionParams.Quantity =>
            IsTradeByValue ? Math.Round(ValueQuantity / Market.GetPriceForDirection(Direction), QuantityDecimalPlaces) : Quantity;

        public int? AccountOperatorId => _trade.AccountOperatorId;

        public int TransactionTradingAccountId => _trade.TransactionTradingAccountId;

        public int? DealingRateId => _trade.DealingRateId;

        public int MarketId => _trade.MarketId;

        public Direction Direction => _trade.Direction;

        public Enums.TradeV2.OrderV2Type OrderType => _trade.OrderType;

        public decimal? StopDistance => _trade.StopDistance;

        public decimal? LimitDistance => _trade.LimitDistance;

        public int? StopLimitIfTouchedType => _trade.StopLimitIfTouchedType;

        public decimal? TrailingStep => _trade.TrailingStep;

        public OrderExpiryType? ExpiryDateOption => _trade.ExpiryDateOption;

        public DateTime? ExpiryDateTime => _trade.ExpiryDateTime;

        public int? PositionCloseType => _trade.PositionCloseType;

        public decimal? TrailingStopDistance => _trade.TrailingStopDistance;
    }
}
