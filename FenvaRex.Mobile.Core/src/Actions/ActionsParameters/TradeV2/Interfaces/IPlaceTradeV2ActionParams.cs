using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    /// <summary>
    /// A V2 trade as the place-trade action sends it: who places it, on which account and market, and its
    /// optional stop/limit distances and expiry.
    /// </summary>
    public interface IPlaceTradeV2ActionParams
    {
        int? AccountOperatorId { get; }

        int TransactionTradingAccountId { get; }

        int? DealingRateId { get; }

        int MarketId { get; }

        decimal Quantity { get; }

        Direction Direction { get; }

        OrderV2Type OrderType { get; }

        decimal? StopDistance { get; }

        decimal? LimitDistance { get; }

        int? StopLimitIfTouchedType { get; }

        decimal? TrailingStep { get; }

        OrderExpiryType? ExpiryDateOption { get; }

        DateTime? ExpiryDateTime { get; }

        int? PositionCloseType { get; }

        decimal? TrailingStopDistance { get; }
    }
}
