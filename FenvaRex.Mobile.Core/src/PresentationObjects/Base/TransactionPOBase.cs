/*
 * Serves as the common base for transaction rows. At construction it copies an order's identity,
 * direction, type, market and quantity out of an ITransactionResultBase and wraps any attached
 * limit and stop orders as OrderPO rows. Derived classes supply Price, Result and
 * TransactionDetails and set live values such as market status and the update flag. The formatted
 * properties are computed on each read from the stored values through the two text factories, and
 * UpdateItem carries attached orders over from a newer row.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using FenvaRex.Mobile.Core.Utilities.Extensions;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.PresentationObjects.Base
{
    public abstract class TransactionPOBase : Abstraction.POBase, ITransactionPO
    {
        private string _id;
        private long _orderId;
        private string _displayOrderId;
        private Direction _orderDirection;
        private OrderV2Type _orderType;
        private string _marketName;
        /// <summary>
        /// The market id is fixed at construction, unlike the market name, which stays settable.
        /// </summary>
        private readonly int _marketId;
        private MarketStatusSummary _marketStatusSummary;
        private IFormattedDecimal _quantity;
        private IFormattedDecimal _currentPrice;
        private ValueMoved _priceMoved;
        private string _orderTypeLabel;
        private string _currencyISO;
        private bool _isAssociated;
        private DateTime _createdAt;
        private bool _receivedAnyUpdate;
        private Guid? _transactionId;
        private IOrderPO _limit;
        private IOrderPO _stop;
        /// <summary>
        /// Shared with every OrderPO this row creates for its attached orders.
        /// </summary>
        protected readonly IFormattedTextFactory FormattedTextFactory;
        protected readonly IOrderDetailsFormattedTextFactory OrderDetailsFormattedTextFactory;
        private readonly string _firstLabel;
        private readonly string _secondLabel;
        /// <summary>
        /// Passed on to the attached OrderPO rows and exposed to subclasses through UserRoles.
        /// </summary>
        private readonly IUserRoles _userRoles;

        public abstract IFormattedDecimal Price { get; }
        public abstract ITransactionResultBase Result { get; }
        public abstract ITransactionDetails TransactionDetails { get; }

        protected TransactionPOBase(
            ITransactionResultBase basePO,
            IFormattedTextFactory formattedTextFactory,
            IOrderDetailsFormattedTextFactory orderDetailsFormattedTextFactory,
            IUserRoles userRoles)
        {
            // The factories and user roles must be stored before AttachedOrderPO runs below, since
            // it passes these fields into each OrderPO.
            FormattedTextFactory = formattedTextFactory;
            OrderDetailsFormattedTextFactory = orderDetailsFormattedTextFactory;
            _userRoles = userRoles;
            // basePO and its Market are dereferenced directly, so neither may be null. basePO
            // itself is not kept; only the values copied out of it are.
            _marketId = basePO.Market.Id;
            OrderId = basePO.OrderId;
            Id = basePO.Id;
            OrderDirection = basePO.Direction;
            OrderType = basePO.Type;
            // Derived from OrderType and OrderDirection, so both must be set first. Later changes
            // to either do not refresh this label.
            OrderTypeLabel = OrderType.GetOrderTypeLabel(OrderDirection);
            MarketName = basePO.Market.Name;
            Quantity = basePO.Quantity;
            CreatedAt = basePO.CreatedAt;
            // A null attached order leaves Limit or Stop null, which the short texts then show as
            // the Minus text.
            Limit = AttachedOrderPO(basePO.LimitOrder);
            Stop = AttachedOrderPO(basePO.StopOrder);
        }

        public string Id
        {
            get => _id;
            set => this.SetProperty(
                ref _id,
                value);
        }

        public long OrderId
        {
            get => _orderId;
            set => this.SetProperty(
                ref _orderId,
                value);
        }

        /// <summary>
        /// Unlike the values above, this and later settable values such as CurrencyISO,
        /// IsAssociated and TransactionId are not filled by the constructor and start at their
        /// defaults.
        /// </summary>
        public string DisplayOrderId
        {
            get => _displayOrderId;
            set => this.SetProperty(
                ref _displayOrderId,
                value);
        }

        public Direction OrderDirection
        {
            get => _orderDirection;
            set => this.SetProperty(
                ref _orderDirection,
                value);
        }

        public OrderV2Type OrderType
        {
            get => _orderType;
            set => this.SetProperty(
                ref _orderType,
                value);
        }

        public string MarketName
        {
            get => _marketName;
            set => this.SetProperty(
                ref _marketName,
                value);
        }

        public int MarketId => _marketId;

        /// <summary>
        /// Only derived classes can set the market status, through the protected setter.
        /// </summary>
        public MarketStatusSummary MarketStatusSummary
        {
            get => _marketStatusSummary;
            protected set => this.SetProperty(
                ref _marketStatusSummary,
                value);
        }

        public IFormattedDecimal Quantity
        {
            get => _quantity;
            set => this.SetProperty(
                ref _quantity,
                value);
        }

        public IFormattedDecimal CurrentPrice
        {
            get => _currentPrice;
            set => this.SetProperty(
                ref _currentPrice,
                value);
        }

        /// <summary>
        /// Formatted
        /// </summary>
        public FormattedText CurrentPriceFormatted => FormattedTextFactory.GetFormattedText(
            CurrentPrice,
            PriceMoved);

        /// <summary>
        /// Together with CurrentPrice this feeds CurrentPriceFormatted, which is recomputed on
        /// every read and raises no notification of its own here.
        /// </summary>
        public ValueMoved PriceMoved
        {
            get => _priceMoved;
            set => this.SetProperty(
                ref _priceMoved,
                value);
        }

        public string OrderTypeLabel
        {
            get => _orderTypeLabel;
            set => this.SetProperty(
                ref _orderTypeLabel,
                value);
        }

        public string CurrencyISO
        {
            get => _currencyISO;
            set => this.SetProperty(
                ref _currencyISO,
                value);
        }

        public bool IsAssociated
        {
            get => _isAssociated;
            set => this.SetProperty(
                ref _isAssociated,
                value);
        }

        public DateTime CreatedAt
        {
            get => _createdAt;
            set => this.SetProperty(
                ref _createdAt,
                value);
        }

        /// <summary>
        /// Indicates if this transaction received update message
        /// </summary>
        public bool ReceivedAnyUpdate
        {
            get => _receivedAnyUpdate;
            // Only derived classes can mark the row as updated.
            protected set => this.SetProperty(
                ref _receivedAnyUpdate,
                value);
        }

        /// <summary>
        /// Unique ID for localy pending trade, null otherwise
        /// </summary>
        public Guid? TransactionId
        {
            get => _transactionId;
            set => this.SetProperty(
                ref _transactionId,
                value);
        }

        public IOrderPO Limit
        {
            get => _limit;
            private set => this.SetProperty(
                ref _limit,
                value);
        }

        public IOrderPO Stop
        {
            get => _stop;
            private set => this.SetProperty(
                ref _stop,
                value);
        }

        /// <summary>
        /// Gives the trigger price's formatted value, or the Minus text when the order, its inner
        /// Order or its trigger price is missing. It is virtual, so a derived row can show
        /// something else.
        /// </summary>
        public virtual string LimitShortText => ShortTextOrDash(Limit);

        public virtual string StopShortText => ShortTextOrDash(Stop);

        /// <summary>
        /// The trigger price reaches the factory as null when there is no attached order; what is
        /// shown then is up to the factory.
        /// </summary>
        public FormattedText FormattedLimit => OrderDetailsFormattedTextFactory.GetFormattedText(
            Limit?.Order?.TriggerPrice);

        public FormattedText FormattedStop => OrderDetailsFormattedTextFactory.GetFormattedText(
            Stop?.Order?.TriggerPrice);

        protected IUserRoles UserRoles => _userRoles;

        private static string ShortTextOrDash(IOrderPO order) => order?.Order?.TriggerPrice?.FormattedValue ?? Constants.TextConstants.Minus;

        /// <summary>The transaction's attached stop or limit order as its row, or null when it has none.</summary>
        private IOrderPO AttachedOrderPO(IOrder order) => order == null ? null : new OrderPO(order, FormattedTextFactory, OrderDetailsFormattedTextFactory, _userRoles);

        /// <summary>
        /// Only Limit and Stop are taken over, and by reference, so both rows then share the same
        /// OrderPO objects. A newItem that is not a TransactionPOBase, null included, changes
        /// nothing here.
        /// </summary>
        public virtual void UpdateItem(ITransactionPO newItem, bool tryResubscribe = true)
        {
            if (newItem is TransactionPOBase item)
            {
                Limit = item.Limit;
                Stop = item.Stop;
            }
        }
    }
}
