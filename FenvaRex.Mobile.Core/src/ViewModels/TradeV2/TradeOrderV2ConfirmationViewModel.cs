/*
 * Two trade confirmation view models. TradeOrderV2ConfirmationViewModel adds to the shared
 * confirmation base the market passed in, a label for the order-confirmation setting refreshed on
 * every resume, and a listener on the crypto order summary. On each summary property change, that
 * listener revalidates the market, rebuilds the submit delegate and recalculates the summary.
 * ZeroHashDisclosureViewModel only shows the string it is prepared with.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Base;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.PushNotifications;
using FenvaRex.Mobile.Core.Services.TradeV2;
using FenvaRex.Mobile.Core.ViewModels.Base;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public partial class TradeOrderV2ConfirmationViewModel : TradeOrderV2ConfirmationViewModelBase<ITradeOrderV2ConfirmationViewModelParams>,
                                                      ITradeOrderV2ConfirmationViewModel, IMarketHolder
    {
        private readonly ICalculateCryptoOrderSummaryAction _calculateOrderSummaryAction;
        private readonly ITradeOrderV2ConfirmationSubmitAction _tradeOrderV2ConfirmationSubmitAction;
        private readonly TradeAndOrderNotificationConfirmationTriggerAction _tradeAndOrderNotificationConfirmationTriggerAction;
        private Func<Task<IPlaceOrderV2Response>> _onSubmitAction;
        private IDisposable _marketPOPropertyChangedSubscription;
        private IMarketPO _marketPO;
        private bool _notificationConfirmationShown;
        private string _turnOffConfirmationLabelText;

        /// <summary>
        /// Null when the transaction's summary object is not an ICryptoOrderSummaryV2PO.
        /// </summary>
        private ICryptoOrderSummaryV2PO _cryptoOrderSummaryV2PO => CommonTransactionModel.TransactionData.CryptoOrderSummaryV2PO as ICryptoOrderSummaryV2PO;

        /// <summary>
        /// Hides the base Market; Prepare fills it from the parameters.
        /// </summary>
        public new IMarket Market { get; private set; }

        /// <summary>
        /// The setter raises no change notification, so the code that sets it raises one itself.
        /// </summary>
        public string TurnOffConfirmationLabelText
        {
            get => _turnOffConfirmationLabelText;
            private set => _turnOffConfirmationLabelText = value;
        }

        public override void Prepare(ITradeOrderV2ConfirmationViewModelParams parameter)
        {
            // base.Prepare runs first; Market is then taken from the parameters.
            base.Prepare(parameter);
            Market = parameter.Market;
        }

        public override void OnAttachEvents()
        {
            base.OnAttachEvents();

            // Attach and detach apply the same type test, so a handler is removed only where one
            // was added.
            if (CommonTransactionModel != null && CommonTransactionModel.TransactionData.CryptoOrderSummaryV2PO is ICryptoOrderSummaryV2PO cryptoOrderSummaryV2PO)
                cryptoOrderSummaryV2PO.PropertyChanged += MarketPOOnPropertyChanged;
        }

        public override void OnDetachEvents()
        {
            if (CommonTransactionModel != null && CommonTransactionModel.TransactionData.CryptoOrderSummaryV2PO is ICryptoOrderSummaryV2PO cryptoOrderSummaryV2PO)
                cryptoOrderSummaryV2PO.PropertyChanged -= MarketPOOnPropertyChanged;

            _marketPOPropertyChangedSubscription?.Dispose();

            base.OnDetachEvents();
        }

        public override void ViewResume()
        {
            // Runs on every resume on the main thread, so the label follows changes to the setting
            // made elsewhere.
            ExecuteInMainThread(() => MainThreadDispatcher.SafeExecute(SetInitialValueForTheConfirmationLabelText));
        }

        private void SetInitialValueForTheConfirmationLabelText()
        {
            _notificationConfirmationShown = _tradeAndOrderNotificationConfirmationTriggerAction.IsOrderConfirmationAllowed;

            TurnOffConfirmationLabelText = _notificationConfirmationShown ? TextSource.GetText(Locale.textId.OrderConfirmation_Description_Show)
                                                                          : TextSource.GetText(Locale.textId.OrderConfirmation_Description_DonTShow);
            // Needed because the property's setter does not notify bindings.
            RaisePropertyChanged(() => TurnOffConfirmationLabelText);
        }

        private async void MarketPOOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SetValidationMarket();

            // Set before the await, so the delegate is replaced even when the calculation returns
            // null. The lambda reads _memoText when it runs but keeps this event's arguments.
            _onSubmitAction = () => _tradeOrderV2ConfirmationSubmitAction.SubmitAsync(CommonTransactionModel, _memoText, MarketDivider.To24HPricing(e), null, false, false);

            var cryptoOrder = await _calculateOrderSummaryAction.CalculateAsync(CommonTransactionModel);

            if (cryptoOrder is null)
                return;

            // A "Bid" change labels the summary Sell; any other property name labels it Buy.
            _cryptoOrderSummaryV2PO.Update(cryptoOrder,
                TextSource.GetText(e.PropertyName == "Bid" ? Locale.textId.Sell : Locale.textId.Buy));

            // When the base flags a pricing change, the price-changed message is written once and
            // the flag is cleared.
            if (!_pricingChanged)
                return;

            _cryptoOrderSummaryV2PO.CancelInvalids
                                   .GetCancelInvalidRulesMessages()
                                   .ErrorMessage
                                   .Text = TextSource.GetText(Locale.textId.PriceChanged);
            _pricingChanged = false;
        }
    }

    /// <summary>
    /// Screen title taken from the attribute.
    /// </summary>
    [Title("Disclosures")]
    public class ZeroHashDisclosureViewModel : ViewModelBase<string>
    {
        private string _disclosureText;

        public string DisclosureText
        {
            get => _disclosureText;
            private set => SetProperty(ref _disclosureText, value);
        }

        /// <summary>
        /// SetProperty notifies bindings of the new text.
        /// </summary>
        public override void Prepare(string parameter)
        {
            DisclosureText = parameter;
        }
    }
}
