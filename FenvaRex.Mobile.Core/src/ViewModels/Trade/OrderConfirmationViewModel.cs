/*
 * Drives the confirmation step for an order and keeps an order presentation object in step with
 * the chosen expiration. Before items are added, the selected expiration type is copied onto the
 * transaction and the order model is built. The item list then holds a place-order button, the
 * active expiration options and the active done-order-cancel options. Amount and order-price edits
 * read a quantity or price from a messenger and write it back into the options model. Selecting an
 * expiration pushes a cloned expiration option into the model and rebuilds the presentation
 * object, whose quote changes trigger price-refresh messages.
 */
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using MvvmCross.Plugin.Messenger;
using NLog;
using System;
using static FenvaRex.Mobile.Core.Extensions.StringExtensions;
using static FenvaRex.Mobile.Core.ObservableProperties;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    public partial class OrderConfirmationViewModel
        : ConfirmationViewModelBase<IOrder, IOrderPO>, IOrderConfirmationViewModel
    {
        /// <summary>
        /// Write-only: this sets the working option that PrepareBeforeAddingConfirmationItems and
        /// the expiration-selected subscription read.
        /// </summary>
        public IOrderExpirationTypeOption ExpirationTypeOption
        {
            set => _expirationTypeOption = value;
        }

        /// <summary>
        /// Options are refreshed once after hooking, so the screen is current without waiting for
        /// the first event.
        /// </summary>
        public override void OnAttachEvents()
        {
            TransactionOptionsModel.OptionChanged += TransactionOptionChanged;
            _notifyVolatileProperties.Attach(NotifyVolatileProperties);
            _localizationSettingsService.TimezoneUpdated += ResetTimeBasedOptions;
            RefreshOptions();
        }

        public override void OnDetachEvents()
        {
            TransactionOptionsModel.OptionChanged -= TransactionOptionChanged;
            // This handler is added in InitializeOrderExpirationTypeOption, not in OnAttachEvents,
            // so it is removed from whichever option the field holds now.
            _expirationTypeOption.OptionChanged -= TransactionOptionChanged;
            _localizationSettingsService.TimezoneUpdated -= ResetTimeBasedOptions;
            _notifyVolatileProperties.Dispose();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // The expiration-selected subscription lasts across attach and detach cycles and is
            // released only here.
            _expirationSelectedDispose?.Dispose();
        }

        public void NotifyVolatileProperties() => RefreshOptions();

        public override void ViewEnd()
        {
            base.ViewEnd();
            _refreshableModel.OnRefreshCanceled();
        }

        public override void ViewResume()
        {
            base.ViewResume();
            _refreshableModel.OnRefreshing();
            // PublisherThread delivers the message on the publishing thread.
            _messenger.PublishAndForget(new MarketSelectorChangedMessage(ThreadOption.PublisherThread));
        }

        protected override void PrepareBeforeAddingConfirmationItems()
        {
            // This runs before CreateOrderModel so that the model is built with the current
            // expiration type.
            SelectedTransaction.ExpirationType = _expirationTypeOption.OrderExpirationType;
            CreateOrderModel();
            SubscribeErrorChanged();
        }

        protected override void AddTradeConfirmationItems()
        {
            // The whole list is rebuilt each time, in this order: the button id, one item per
            // active expiration option (typed as IOrderInfo), then each active done-order-cancel
            // option.
            Items.ReplaceWith(_tradeConfirmationBuilder.AddButtonlId(UiId.OrderConfirmationPlaceOrder)
                                                .AddItemsBy(TransactionOptionsModel.GetActiveOptions<IOrderExpirationTypeOption>(),
                                                            typeof(IOrderInfo))
                                                .AddItemsBy(TransactionOptionsModel.GetActiveOptions<IDoneOrderCancelOption>())
                                                .Build());
        }

        /// <summary>
        /// A null quantity changes nothing. Otherwise the amount is set in quantity units. When
        /// LossLimitGuarantee is true (null counts as false), the limited-risk option is then set
        /// to GetMaximumRiskAmount.
        /// </summary>
        protected virtual void SetQuantityForOptions(decimal? value)
        {
            if (value == null)
            {
                return;
            }
            TransactionOptionsModel.SetOptionValue<IAmountOption<decimal>>(value.Value, AmountUnit.Quantity);
            if (_aggregatedSettingsService.CurrentClientSettings.LossLimitGuarantee == true)
            {
                TransactionOptionsModel.SetOptionValue<ILimitedRiskProtectionOption>(GetMaximumRiskAmount());
            }
        }

        /// <summary>
        /// The property name is ignored, so any quote change asks for a background price refresh
        /// tagged with this class's name.
        /// </summary>
        private void RefreshItemsOnTransactionOptionChanged(object sender, string option)
            => _messenger.PublishOnBackgroundThread(new RefreshTransactionPriceMessage(nameof(OrderConfirmationViewModel)));

        /// <summary>
        /// This removes the handler from the quote of the last built PO; it is null until a PO is
        /// built.
        /// </summary>
        private Action _unsubscribePreviewDataQuote;

        private void CreateOrderPOAndSubscribe()
        {
            var orderPo = _orderPOBuilder.ByParent(_orderInfoModel);
            orderPo.UpdateAlertAndReferenceChange();
            // A new PO is created and subscribed each time an expiration is selected. The earlier
            // PO is unsubscribed first.
            _unsubscribePreviewDataQuote?.Invoke();
            var previewDataQuote = orderPo.PreviewDataQuote;
            previewDataQuote.PropertyChanged += RefreshItemsOnTransactionOptionChanged;
            // The quote is captured in a local so that the removal targets this exact instance.
            _unsubscribePreviewDataQuote = () => previewDataQuote.PropertyChanged -= RefreshItemsOnTransactionOptionChanged;
            Script = orderPo;
        }

        private void SetOrderPriceForOptions(decimal? value)
        {
            if (value == null)
            {
                return;
            }
            TransactionOptionsModel.SetOptionValue<IOrderPriceOption>(value.Value);
            NotifyPropertyChanged(RetriveMemberName(() => OrderPrice));
        }

        private void InitializeOrderExpirationTypeOption()
        {
            // The model's option is cloned, so edits go to a working copy that reaches the model
            // only when an expiration is selected.
            var option = TransactionOptionsModel.GetOptionBy<IOrderExpirationTypeOption>();
            _expirationTypeOption = option.Clone();
            _expirationTypeOption.OptionChanged += TransactionOptionChanged;

            // The earlier subscription is disposed first, so re-initialising does not rebuild the
            // PO twice per selection.
            _expirationSelectedDispose?.Dispose();
            _expirationSelectedDispose = TransactionOptionsModel.ExpirationSelectedObservable.Subscribe(_ =>
            {
                TransactionOptionsModel.AddOrUpdateOption(_expirationTypeOption.OrderExpirationType);
                CreateOrderPOAndSubscribe();
            });
        }

        private void TransactionOptionChanged(object sender, OptionChangedEventArgs e)
        {
            // The sender must implement IOption, or the cast throws. A missing message yields
            // null, which the Set methods ignore. Other option names are ignored.
            switch (((IOption)sender).Name)
            {
                case Constants.Options.Amount:
                    SetQuantityForOptions(_iggMessenger.GetMessage<QuantityChangedResponseMsg>()?.Quantity);
                    break;
                case Constants.Options.OrderPrice:
                    SetOrderPriceForOptions(_iggMessenger.GetMessage<PriceChangedMsg>()?.Price);
                    break;
            }
        }
    }
}
