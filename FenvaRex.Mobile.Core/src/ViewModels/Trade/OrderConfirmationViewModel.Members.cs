using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using Mapster;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    /// <summary>
    /// What the order confirmation keeps beside its own members: the placed order and its options
    /// (amount, level, risk protection, expiry), the services it is given, and the rows it shows.
    /// </summary>
    public partial class OrderConfirmationViewModel :
        IInjector<IOrderExpirationTypeOptionFactory>, IInjector<IAggregatedSettingsService>
    {
        private const string ExpirationTitleKey = "OrderExpirationOptionTitle";

        private readonly VolatilePropertiesNotifier _notifyVolatileProperties = new VolatilePropertiesNotifier();
        private readonly LocalizationSettingsService _localizationSettingsService = LocalizationSettingsService.Instance;
        private readonly RefreshableModel _refreshableModel = new RefreshableModel();
        private readonly OrderPOBuilder _orderPOBuilder = new OrderPOBuilder();
        private IOrderExpirationTypeOptionFactory _expirationTypeOptionFactory;
        private IAggregatedSettingsService _aggregatedSettingsService = new AggregatedSettingsService();
        private LastMessagesMessenger _iggMessenger;
        private ConfirmationItemsBuilder _tradeConfirmationBuilder;
        private IOrderExpirationTypeOption _expirationTypeOption;
        private IDisposable _expirationSelectedDispose;
        private OrderInfoPO _orderInfoModel;
        private IPOBase _script;

        public void Inject(IOrderExpirationTypeOptionFactory service) => _expirationTypeOptionFactory = service;

        public void Inject(IAggregatedSettingsService service) => _aggregatedSettingsService = service;

        /// <summary>
        /// The order's level as its option holds it.
        /// </summary>
        public decimal? OrderPrice => TransactionOptionsModel?.GetOptionBy<IOrderPriceOption>()?.Value;

        /// <summary>
        /// The order as the screen shows it: its expiry, level and quantity.
        /// </summary>
        public IOrderInfo OrderInfo => _orderInfoModel;

        /// <summary>
        /// The order's row with the quote it is placed against.
        /// </summary>
        public IPOBase Script
        {
            get => _script;
            private set => SetProperty(ref _script, value);
        }

        /// <summary>
        /// The confirmation's rows.
        /// </summary>
        public ICiObservableCollection<IPOBase> Items => TransactionConfirmationItems;

        protected TransactionOptionsModel TransactionOptionsModel { get; private set; }

        /// <summary>
        /// The order placed, as it was sent.
        /// </summary>
        protected OrderInfoPO SelectedTransaction { get; private set; }

        private IMvxMessenger _messenger => Messenger;

        /// <summary>
        /// The options are built from the placed order (its quantity and level, its expiry), then the
        /// base sets the result.
        /// </summary>
        public override void Prepare(ITradeConfirmationPrepareParams<IOrder> parameter)
        {
            var order = parameter.TransactionResult;
            Direction = order.Direction;
            _iggMessenger ??= new LastMessagesMessenger(Messenger);
            SelectedTransaction = new OrderInfoPO(order) { ExpirationType = order.Applicability };
            var orderPO = order.Adapt<IOrderPO>();
            TransactionSummaryPO = new TradeOrderSummaryPO(orderPO, MarketPO, parameter.TradeOrderResponse);
            TransactionDetailsInfoPO = new OrderConfirmationDetailsInfoPO(order.Market?.Name, orderPO, order.Quantity?.FormattedValue ?? string.Empty);

            TransactionOptionsModel = new TransactionOptionsModel()
                .Add(new AmountOption { Value = order.Quantity?.Value })
                .Add(new OrderPriceOption { Value = order.TriggerPrice?.Value })
                .Add(new LimitedRiskProtectionOption())
                .Add(new DoneOrderCancelOption());
            if (_expirationTypeOptionFactory != null)
                TransactionOptionsModel.Add(_expirationTypeOptionFactory.CreateWithCancelledAndTimeOptions(
                    order.Applicability, ExpirationTitleKey, order.ExpiryDateTimeUtc, false, false));
            InitializeOrderExpirationTypeOption();

            base.Prepare(parameter);
        }

        /// <summary>
        /// The order as the options now give it.
        /// </summary>
        private void CreateOrderModel()
        {
            _orderInfoModel = new OrderInfoPO(SelectedTransaction.Order)
            {
                ExpirationType = SelectedTransaction.ExpirationType,
                Price = OrderPrice,
                Quantity = TransactionOptionsModel.GetOptionBy<IAmountOption<decimal>>()?.Value
            };
            _tradeConfirmationBuilder = new ConfirmationItemsBuilder(_orderInfoModel);
        }

        /// <summary>
        /// The order is valid while its expiry has no error.
        /// </summary>
        private void SubscribeErrorChanged()
        {
            _expirationTypeOption.PropertyChanged -= ExpirationErrorChanged;
            _expirationTypeOption.PropertyChanged += ExpirationErrorChanged;
            IsValid = string.IsNullOrEmpty(_expirationTypeOption.Error);
        }

        private void ExpirationErrorChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IOrderExpirationTypeOption.Error))
                IsValid = string.IsNullOrEmpty(_expirationTypeOption.Error);
        }

        /// <summary>
        /// The values the ticket changed meanwhile are taken again, and the rows rebuilt.
        /// </summary>
        private void RefreshOptions()
        {
            SetQuantityForOptions(_iggMessenger?.GetMessage<QuantityChangedResponseMsg>()?.Quantity);
            SetOrderPriceForOptions(_iggMessenger?.GetMessage<PriceChangedMsg>()?.Price);
            if (_tradeConfirmationBuilder != null)
            {
                CreateOrderModel();
                AddTradeConfirmationItems();
            }
        }

        /// <summary>
        /// The expiry's time depends on the time zone: its option is made again.
        /// </summary>
        private void ResetTimeBasedOptions(object sender, EventArgs e) => InitializeOrderExpirationTypeOption();

        /// <summary>
        /// What a guaranteed stop lets the order lose: its quantity times the distance from its level
        /// to the stop's.
        /// </summary>
        private decimal GetMaximumRiskAmount()
        {
            var quantity = TransactionOptionsModel.GetOptionBy<IAmountOption<decimal>>()?.Value ?? 0m;
            var stop = SelectedTransaction.Order.StopOrder?.TriggerPrice?.Value;
            return stop.HasValue && OrderPrice.HasValue ? quantity * Math.Abs(OrderPrice.Value - stop.Value) : 0m;
        }

        private void NotifyPropertyChanged(string propertyName) => RaisePropertyChanged(propertyName);
    }

    /// <summary>
    /// The details of a placed order: its market as title, its row and quantity.
    /// </summary>
    public class OrderConfirmationDetailsInfoPO : TransactionResultDetailsInfoPOBase<IOrderPO>
    {
        public OrderConfirmationDetailsInfoPO(string title, IOrderPO orderPO, string adjustedQuantity)
            : base(title, orderPO, adjustedQuantity)
        {
        }
    }

    /// <summary>
    /// The order being confirmed as the screen shows it.
    /// </summary>
    public class OrderInfoPO : POBase, IOrderInfo
    {
        public OrderInfoPO(IOrder order)
        {
            Order = order;
            Price = order.TriggerPrice?.Value;
            Quantity = order.Quantity?.Value;
        }

        public IOrder Order { get; }

        public OrderApplicability ExpirationType { get; set; }

        public decimal? Price { get; set; }

        public decimal? Quantity { get; set; }
    }

    /// <summary>
    /// Builds the confirmation's rows: the options given, each followed by the order rows of the
    /// types named.
    /// </summary>
    public class ConfirmationItemsBuilder
    {
        private readonly IPOBase[] _orderRows;
        private readonly List<IPOBase> _items = new List<IPOBase>();

        public ConfirmationItemsBuilder(params IPOBase[] orderRows)
        {
            _orderRows = orderRows;
        }

        /// <summary>
        /// The id of the button that places what is confirmed.
        /// </summary>
        public string ButtonId { get; private set; }

        public ConfirmationItemsBuilder AddButtonlId(string buttonId)
        {
            _items.Clear();
            ButtonId = buttonId;
            return this;
        }

        public ConfirmationItemsBuilder AddItemsBy<T>(IEnumerable<T> options, params Type[] rowTypes)
        {
            _items.AddRange(options.OfType<IPOBase>());
            _items.AddRange(rowTypes.SelectMany(type => _orderRows.Where(type.IsInstanceOfType)));
            return this;
        }

        public IEnumerable<IPOBase> Build() => _items.ToList();
    }

    /// <summary>
    /// Makes the order's row with the quote it is placed against.
    /// </summary>
    public class OrderPOBuilder
    {
        public OrderScriptPO ByParent(IOrderInfo orderInfo) => new OrderScriptPO(orderInfo);
    }

    /// <summary>
    /// The order's row: the market's quote and how far the order's level stands from the price it
    /// triggers against (a buy against the offer, a sell against the bid).
    /// </summary>
    public class OrderScriptPO : POBase
    {
        private decimal? _referenceChange;

        public OrderScriptPO(IOrderInfo parent)
        {
            Parent = parent;
        }

        public IOrderInfo Parent { get; }

        public QuotePO PreviewDataQuote { get; } = new QuotePO();

        public decimal? ReferenceChange { get => _referenceChange; private set => SetProperty(ref _referenceChange, value); }

        public void UpdateAlertAndReferenceChange()
        {
            var price = Parent.Order.Market?.MarketPrice;
            PreviewDataQuote.Bid = price?.SellPrice;
            PreviewDataQuote.Offer = price?.BuyPrice;
            var reference = Parent.Order.Direction == Direction.Buy ? PreviewDataQuote.Offer : PreviewDataQuote.Bid;
            ReferenceChange = Parent.Price - reference;
        }
    }

    /// <summary>
    /// A market's bid and offer; a change tells the name of the side that changed.
    /// </summary>
    public class QuotePO
    {
        private decimal? _bid;
        private decimal? _offer;

        public event EventHandler<string> PropertyChanged;

        public decimal? Bid { get => _bid; set => Set(ref _bid, value, nameof(Bid)); }

        public decimal? Offer { get => _offer; set => Set(ref _offer, value, nameof(Offer)); }

        private void Set(ref decimal? field, decimal? value, string name)
        {
            if (field == value)
                return;
            field = value;
            PropertyChanged?.Invoke(this, name);
        }
    }

    /// <summary>
    /// An option of the order confirmation holding a number.
    /// </summary>
    public abstract class ValueOptionBase : POBase, IValueOption
    {
        private decimal? _value;

        protected ValueOptionBase(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public decimal? Value { get => _value; set => SetProperty(ref _value, value); }

        public AmountUnit Unit { get; set; }
    }

    public class AmountOption() : ValueOptionBase(Constants.Options.Amount), IAmountOption<decimal>;

    public class OrderPriceOption() : ValueOptionBase(Constants.Options.OrderPrice), IOrderPriceOption;

    public class LimitedRiskProtectionOption() : ValueOptionBase(Constants.Options.LimitedRiskProtection), ILimitedRiskProtectionOption;

    public class DoneOrderCancelOption() : ValueOptionBase(Constants.Options.DoneOrderCancel), IDoneOrderCancelOption;
}
