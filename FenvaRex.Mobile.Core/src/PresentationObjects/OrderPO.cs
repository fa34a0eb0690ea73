/*
 * Presents one order to the UI by wrapping an IOrder and exposing its trigger price, distance,
 * remaining quantity and market name as bindable properties. The constructor takes the market and
 * the trigger price from the order. Subscribe attaches a handler to the order's ValueChanged
 * event. Each change is then marshalled to the main thread, where distance, trigger price, origin,
 * market status, current price and price movement are copied in. Unsubscribe detaches the handler
 * and puts the waiting text back in the distance. Both act on whichever order _order holds at the
 * moment of the call.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Commands;
using Xamarin.Essentials;
using IOrder = FenvaRex.Domain.Models.Interfaces.IOrder;

namespace FenvaRex.Mobile.Core.PresentationObjects
{
    public class OrderPO : TransactionPOBase, IOrderPO
    {
        #region fields

        private readonly string _distanceLabel;
        /// <summary>
        /// Rebuilt from MarketName on every order change and written straight to the field, so no
        /// property-change notification is raised for FormattedTextMarketName.
        /// </summary>
        private FormattedText _formattedTextMarketName;
        private string _formattedDistance;
        private IFormattedDecimal _distance;
        /// <summary>
        /// Fixed for the instance; when true, no distance prefix is shown and DistanceMoved stays
        /// NoChange.
        /// </summary>
        private readonly bool _emptyDistanceLabel;
        private IFormattedDecimal _triggerPrice;
        private bool _subscribed;
        private Origin _origin;
        private ValueMoved _distanceMoved;
        /// <summary>
        /// The command setters store the value without notification, so a binding read before
        /// assignment is not told of the new command.
        /// </summary>
        private IMvxCommand<IOrderPO> _cancelOrderCommand;
        private IMvxCommand<IMarketHolder> _openMoreMenuCommand;
        private MarketSettingsType _marketSettingsType;
        private IMvxCommand<IPOBase> _editOrderCommand;
        private IMvxCommand _swipeStartedCommand;
        private IOrder _order;
        #endregion

        /// <summary>
        /// The order and its Market are dereferenced here, so neither may be null. Order is
        /// assigned before SetPriceFromInitialData, which reads _order, so Price has a value before
        /// any change event arrives.
        /// </summary>
        public OrderPO(
            IOrder order,
            IFormattedTextFactory formattedTextFactory,
            IOrderDetailsFormattedTextFactory orderDetailsFormattedTextFactory,
            IUserRoles userRoles)
            : base(order, formattedTextFactory, orderDetailsFormattedTextFactory, userRoles)
        {
            Order = order;
            Market = order.Market;
            MarketSettingsType = order.Market.MarketSettingsType;
            SetPriceFromInitialData();
        }

        #region properties

        public String OrderStopLimitTypeLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Stays null until the first order change, which rebuilds it from the order's quantity.
        /// </summary>
        public FormattedText RemainingQuantity { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public FormattedText FormattedTextMarketName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _formattedTextMarketName;
        }

        public string FormattedDistance
        {
            get => _formattedDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _formattedDistance, value);
        }

        public IFormattedDecimal Distance
        {
            get => _distance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _distance, value);
        }

        /// <summary>
        /// Inverse of a readonly flag, so it cannot change during the instance's life and needs no
        /// notification.
        /// </summary>
        public bool IsDistanceVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => !_emptyDistanceLabel;
        }

        public IFormattedDecimal TriggerPrice
        {
            get => _triggerPrice;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _triggerPrice, value);
        }

        public bool Subscribed
        {
            get => _subscribed;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _subscribed, value);
        }

        /// <summary>
        /// The price shown for an order is its trigger price, not the market's current price.
        /// </summary>
        public override IFormattedDecimal Price
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => TriggerPrice;
        }

        public override ITransactionResultBase Result
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Order;
        }

        /// <summary>
        /// A new details object is built on each read, so it reflects the labels, quantity and
        /// price current at that moment.
        /// </summary>
        public override ITransactionDetails TransactionDetails
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new TransactionDetails(OrderTypeLabel, OrderDirection, Quantity, Price, OrderStopLimitTypeLabel);
        }

        public Origin Origin
        {
            get => _origin;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetProperty(ref _origin, value);
        }

        /// <summary>
        /// Written only by the change handler, which forces NoChange when the distance label is
        /// suppressed.
        /// </summary>
        public ValueMoved DistanceMoved
        {
            get => _distanceMoved;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => SetProperty(ref _distanceMoved, value);
        }

        public IMvxCommand<IOrderPO> CancelOrderCommand
        {
            get => _cancelOrderCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _cancelOrderCommand = value;
        }

        public IMvxCommand<IMarketHolder> OpenMoreMenuCommand
        {
            get => _openMoreMenuCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _openMoreMenuCommand = value;
        }

        public MarketSettingsType MarketSettingsType
        {
            get => _marketSettingsType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _marketSettingsType = value;
        }

        public IMvxCommand<IPOBase> EditOrderCommand
        {
            get => _editOrderCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _editOrderCommand = value;
        }

        public IMvxCommand SwipeStartedCommand
        {
            get => _swipeStartedCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _swipeStartedCommand = value;
        }

        /// <summary>
        /// Set by the constructor and by UpdateItem, and SetProperty notifies bindings when it
        /// changes.
        /// </summary>
        public IOrder Order
        {
            get => _order;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => SetProperty(ref _order, value);
        }

        public override string StopShortText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AppResources.AssociatedStopShortLabel;
        }

        public override string LimitShortText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AppResources.AssociatedLimitShortLabel;
        }

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public FormattedText OrderDescription { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public bool IsTakeProfitAndStopLossVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Shown in place of the distance after Unsubscribe, until the next change event arrives.
        /// </summary>
        private string WaitingForDistance => AppResources.Waiting;
        #endregion

        #region methods

        #region public

        /// <summary>
        /// Only the order is taken from the new item; distance, price and other displayed values
        /// keep their old state until the next change event. An argument that is not an IOrderPO
        /// trips the assert in debug builds and is silently ignored otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateItem(ITransactionPO newItem, bool tryResubscribe = true)
        {
            var orderPo = (newItem as IOrderPO);
            Debug.Assert(orderPo != null);
            if (orderPo == null)
            {
                return;
            }

            Order = orderPo.Order;
        }

        /// <summary>
        /// C# events add a handler once per call, so subscribing twice without unsubscribing makes
        /// each change run the handler twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe()
        {
            _order.ValueChanged += OrderOnValueChanged;
            Subscribed = true;
        }

        /// <summary>
        /// Removes the handler from the order held now, then resets only the distance text;
        /// Distance, TriggerPrice and DistanceMoved keep their last values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe()
        {
            _order.ValueChanged -= OrderOnValueChanged;
            Subscribed = false;
            ResetValues();
        }
        #endregion

        #region private

        /// <summary>
        /// The event may be raised off the UI thread, so every property write is deferred to the
        /// main thread. The lambda reads _order when it runs, not when the event fires.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OrderOnValueChanged(object sender, DistanceChangeWithMarketStatus distanceChange)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The change carries how the distance moved against the previous one.
                DistanceMoved =
                    _emptyDistanceLabel
                    ? ValueMoved.NoChange
                    : distanceChange.DistanceMoved;

                // The trigger price comes from the order itself, not from the change arguments.
                TriggerPrice = _order.TriggerPrice;

                Distance = distanceChange.Distance;
                // The _distance field already holds the value set just above. string.Concat treats
                // a null part as empty, so a null distance leaves only the prefix, or an empty
                // string when the label is suppressed.
                FormattedDistance = string.Concat(_emptyDistanceLabel ? "" : _distanceLabel, _distance?.FormattedValue);

                // Where the update came from (stream, snapshot or API).
                Origin = distanceChange.Origin;

                // The market's status (closed or open) comes with the change.
                MarketStatusSummary = distanceChange.MarketStatusSummary;
                // A null current price in the change keeps the previous value, while PriceMoved is
                // always replaced.
                CurrentPrice = distanceChange.CurrentPrice ?? CurrentPrice;
                PriceMoved = distanceChange.PriceMoved;
                _formattedTextMarketName = new FormattedText(MarketName, LabelStyle.Default);
                // A null order quantity gives a FormattedText with null text rather than skipping
                // the update.
                RemainingQuantity = new FormattedText(_order.Quantity?.FormattedValue, LabelStyle.Default);
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetValues()
        {
            // Only the formatted distance is reset; the numeric Distance stays as it was.
            FormattedDistance = WaitingForDistance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPriceFromInitialData()
        {
            // Reads _order, so it depends on Order having been assigned earlier in the
            // constructor.
            TriggerPrice = _order.TriggerPrice;
        }
        #endregion

        #endregion
    }
}
