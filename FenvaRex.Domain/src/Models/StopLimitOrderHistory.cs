/*
 * Holds the state of one stop or limit order's history. The full constructor copies its arguments
 * into fields and, as its last step, builds a formatted knockout level from the knockout value and
 * the market's KnockoutLevelDecimalPlaces. After construction, changes come either through the
 * individual setters or through UpdateItem, which calls five of those setters. The class
 * implements three interfaces, so callers can treat the same object as an order history, a
 * knockout transaction holder or a market holder.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// History row for a stop or limit order. Most fields can be changed after construction through
    /// setters or UpdateItem. The DMA fields, Quantity, and the knockout level and its formatted
    /// form are readonly and fixed by the constructor.
    /// </summary>
    internal class StopLimitOrderHistory : IStopLimitOrderHistory, IKnockoutTransactionHolder, IMarketHolder
    {
        /// <summary>
        /// Replacing the market later through the Market setter does not rebuild
        /// _knockoutLevelFormatted. That value keeps the decimal places of whatever market was
        /// present at construction.
        /// </summary>
        private IMarket _market;
        private DateTime? _createdDateTimeUtc;
        private Direction _orderDirection;
        private OrderV2Type _orderType;
        private decimal? _originalQuantity;
        private decimal? _price;
        private decimal? _triggerPrice;
        /// <summary>
        /// The using aliases at the top fix OrderStatus and OrderApplicability to the
        /// FenvaRex.Domain.Enums types. Without them, the name could clash with a same-named type
        /// from the other imported namespaces.
        /// </summary>
        private OrderStatus _orderStatus;
        private decimal? _fillLevel;
        private DateTime? _lastChangedDateTimeUtc;
        private OrderApplicability _applicability;
        private string _orderId;
        private string _currency;
        private AccountType _underlyingAccountType;
        /// <summary>
        /// These three readonly fields are assigned only by the full constructor. An instance from
        /// the parameterless constructor has false for the DMA flag and the DMAOrderStatus zero
        /// value, which is not necessarily the Unknown that the full constructor defaults to.
        /// </summary>
        private readonly bool _isDMAOrder;
        private readonly DMAOrderStatus _dmaOrderStatus;
        private readonly decimal? _quantity;
        private string _marketName;
        private readonly decimal? _knockoutLevel;
        private readonly IFormattedDecimal _knockoutLevelFormatted;

        /// <summary>
        /// The parameterless constructor leaves _knockoutLevelFormatted null, because the factory
        /// call runs only in the full constructor. The other fields keep their defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderHistory() { }

        #region .ctor

        /// <summary>
        /// The last three parameters are optional. A caller that leaves them out gets a non-DMA
        /// order with DMAOrderStatus.Unknown and no knockout level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderHistory(IMarket market, string marketName, string orderId, OrderV2Type orderType, DateTime? createdDateTimeUtc,
            Direction orderDirection, decimal? originalQuantity, decimal? price, decimal? triggerPrice, OrderStatus orderStatus, DateTime lastChangedDateTimeUtc,
            OrderApplicability applicability, string currency, AccountType underlyingAccountType, IFormattedDecimalFactory formattedDecimalFactory, decimal? quantity, 
            decimal? fillLevel, bool isDMAOrder = false, DMAOrderStatus dmaOrderStatus = DMAOrderStatus.Unknown, decimal? knockoutLevel = null)
        {
            // The market may be null. The factory call at the end reads it through the
            // null-conditional operator, so a null market passes null decimal places instead of
            // throwing.
            this._market = market;
            this._marketName = marketName;
            this._orderId = orderId;
            this._orderType = orderType;
            this._createdDateTimeUtc = createdDateTimeUtc;
            this._orderDirection = orderDirection;
            this._originalQuantity = originalQuantity;
            this._price = price;
            this._triggerPrice = triggerPrice;
            this._orderStatus = orderStatus;
            // The parameter is a non-nullable DateTime, so a history built this way always starts
            // with a last-changed time. Only the setter can make it null later.
            this._lastChangedDateTimeUtc = lastChangedDateTimeUtc;
            this._applicability = applicability;
            this._currency = currency;
            this._underlyingAccountType = underlyingAccountType;

            this._isDMAOrder = isDMAOrder;
            this._dmaOrderStatus = dmaOrderStatus;
            // Quantity is kept separate from OriginalQuantity. UpdateItem changes OriginalQuantity
            // but never Quantity.
            this._quantity = quantity;
            this._fillLevel = fillLevel;
            // Example: a knockout level of 1.2345 with a market reporting 2 knockout decimal
            // places leads to a factory call of Create(1.2345, 2). With a null market, the call
            // becomes Create(1.2345, null).
            this._knockoutLevel = knockoutLevel;
            // This must run after _knockoutLevel is assigned, because the factory reads that
            // field. The factory is called even when the level is null, and the null is passed
            // straight through. formattedDecimalFactory must be non-null here, or construction
            // throws.
            this._knockoutLevelFormatted = formattedDecimalFactory.Create(this._knockoutLevel, this._market?.KnockoutLevelDecimalPlaces);
        }
        #endregion

        #region Properties

        public IMarket Market
        {
            get => this._market;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter only swaps the reference. KnockoutLevelFormatted is not recomputed.
                this._market = value;
            }
        }

        public DateTime? CreatedDateTimeUtc
        {
            get => this._createdDateTimeUtc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._createdDateTimeUtc = value;
            }
        }

        public Direction OrderDirection
        {
            get => this._orderDirection;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orderDirection = value;
            }
        }

        public OrderV2Type OrderType
        {
            get => this._orderType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orderType = value;
            }
        }

        public decimal? OriginalQuantity
        {
            get => this._originalQuantity;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._originalQuantity = value;
            }
        }

        public decimal? Price
        {
            get => this._price;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._price = value;
            }
        }

        public decimal? FillLevel
        {
            get => this._fillLevel;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._fillLevel = value;
            }
        }

        public OrderStatus OrderStatus
        {
            get => this._orderStatus;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orderStatus = value;
            }
        }

        public decimal? TriggerPrice
        {
            get => this._triggerPrice;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._triggerPrice = value;
            }
        }

        public DateTime? LastChangedDateTimeUtc
        {
            get => this._lastChangedDateTimeUtc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._lastChangedDateTimeUtc = value;
            }
        }

        public OrderApplicability Applicability
        {
            get => this._applicability;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._applicability = value;
            }
        }

        public string OrderId
        {
            get => this._orderId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orderId = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, this auto-property has no backing field in the list above,
        /// and neither constructor sets it. It stays 0 until a caller assigns it.
        /// </summary>
        public int TradingAccountId { get; set; }

        public string Currency
        {
            get => this._currency;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._currency = value;
            }
        }

        public AccountType UnderlyingAccountType
        {
            get => this._underlyingAccountType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._underlyingAccountType = value;
            }
        }

        /// <summary>
        /// There is no setter, so the DMA flag fixed at construction cannot be changed afterwards,
        /// even by UpdateItem.
        /// </summary>
        public bool IsDMAOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._isDMAOrder;
            }
        }

        public DMAOrderStatus DMAOrderStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._dmaOrderStatus;
            }
        }

        /// <summary>
        /// No setter exists. Later changes in size must go through OriginalQuantity, and the two
        /// values can therefore drift apart.
        /// </summary>
        public decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._quantity;
            }
        }

        public string MarketName
        {
            get => this._marketName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._marketName = value;
            }
        }

        /// <summary>
        /// KnockoutLevel and KnockoutLevelFormatted are both readonly and set together in the
        /// constructor, so they always describe the same level.
        /// </summary>
        public decimal? KnockoutLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._knockoutLevel;
            }
        }

        /// <summary>
        /// Because neither the knockout value nor this object can be reassigned, the formatting of
        /// the level cannot later be changed.
        /// </summary>
        public IFormattedDecimal KnockoutLevelFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._knockoutLevelFormatted;
            }
        }

        #endregion

        #region Public method

        /// <summary>
        /// UpdateItem overwrites all five values unconditionally. Passing null for a nullable
        /// argument clears the stored value, so a null fillLevel erases an earlier fill level. It
        /// does not touch Price, Quantity, Market or LastChangedDateTimeUtc, so if the change time
        /// should move, callers must set LastChangedDateTimeUtc separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateItem(decimal? originalQuantity, decimal? triggerPrice, decimal? fillLevel, OrderStatus status, OrderApplicability applicability)
        {
            // Each setter writes only its own field, so the order of these five assignments does
            // not affect the result.
            this.OriginalQuantity = originalQuantity;
            this.TriggerPrice = triggerPrice;
            this.FillLevel = fillLevel;
            this.OrderStatus = status;
            this.Applicability = applicability;
        }

        #endregion
    }
}
