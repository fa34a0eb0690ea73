/*
 * Holds one past trade as a mutable record, where each property reads and writes its own backing
 * field with no checks, conversion or defaults. A consumer therefore sees exactly what the builder
 * assigned. One object serves three interfaces, so code that needs only market or knockout data
 * works with the same instance. Nullable and reference-typed fields stay null until set, while
 * OrderId, Direction and OriginalQuantity start at their type defaults.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Models
{
    public class TradeHistory : ITradeHistory, IKnockoutTransactionHolder, IMarketHolder
    {
        private long _orderId;
        private int? _currencyId;
        /// <summary>
        /// The market object and MarketName below are two independent fields. Assigning Market does
        /// not fill MarketName, nor the reverse, so a builder must set both if both are read.
        /// </summary>
        private IMarket _market;
        private Direction _direction;
        private decimal _originalQuantity;
        private decimal? _price;
        /// <summary>
        /// RealisedPnl and RealisedPnlCurrency are separate fields with no pairing rule, so an
        /// amount can be present while its currency is null.
        /// </summary>
        private decimal? _realisedPnl;
        private string _realisedPnlCurrency;
        /// <summary>
        /// Both timestamps are stored as given. Nothing here converts them to UTC or checks
        /// DateTime.Kind, so the UTC in the names holds only if whoever sets them ensures it.
        /// </summary>
        private DateTime? _executedDateTimeUtc;
        private DateTime? _lastChangedDateTimeUtc;
        /// <summary>
        /// Commissions, Tax and SpreadCost are independent nullable costs, and null (never set)
        /// stays distinct from an explicit 0.
        /// </summary>
        private decimal? _commissions;
        private decimal? _tax;
        private decimal? _spreadCost;
        private FillPositionActionType? _fillActionType;
        private string _marketName;
        /// <summary>
        /// KnockoutLevel and KnockoutLevelFormatted are not derived from each other, so setting the
        /// number leaves the formatted value unchanged.
        /// </summary>
        private decimal? _knockoutLevel;
        private IFormattedDecimal _knockoutLevelFormatted;

        public long OrderId
        {
            get => this._orderId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._orderId = value;
        }

        public int? CurrencyId
        {
            get => this._currencyId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._currencyId = value;
        }

        public IMarket Market
        {
            get => this._market;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._market = value;
        }

        public Direction Direction
        {
            get => this._direction;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._direction = value;
        }

        public decimal OriginalQuantity
        {
            get => this._originalQuantity;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._originalQuantity = value;
        }

        public decimal? Price
        {
            get => this._price;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._price = value;
        }

        public decimal? RealisedPnl
        {
            get => this._realisedPnl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._realisedPnl = value;
        }

        public string RealisedPnlCurrency
        {
            get => this._realisedPnlCurrency;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._realisedPnlCurrency = value;
        }

        public DateTime? ExecutedDateTimeUtc
        {
            get => this._executedDateTimeUtc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._executedDateTimeUtc = value;
        }

        public DateTime? LastChangedDateTimeUtc
        {
            get => this._lastChangedDateTimeUtc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._lastChangedDateTimeUtc = value;
        }

        public decimal? Commissions
        {
            get => this._commissions;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._commissions = value;
        }

        public decimal? Tax
        {
            get => this._tax;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._tax = value;
        }

        public decimal? SpreadCost
        {
            get => this._spreadCost;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._spreadCost = value;
        }

        public FillPositionActionType? FillActionType
        {
            get => this._fillActionType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._fillActionType = value;
        }

        public string MarketName
        {
            get => this._marketName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._marketName = value;
        }

        public decimal? KnockoutLevel
        {
            get => this._knockoutLevel;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._knockoutLevel = value;
        }

        public IFormattedDecimal KnockoutLevelFormatted
        {
            get => this._knockoutLevelFormatted;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._knockoutLevelFormatted = value;
        }
    }
}
