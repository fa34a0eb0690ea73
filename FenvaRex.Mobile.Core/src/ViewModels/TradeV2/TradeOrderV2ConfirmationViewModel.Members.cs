using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The confirmation's services, the order it confirms and its submit: the placement it was opened with (or, once a crypto
    /// price has moved, the one rebuilt at the new price) runs, and the screen closes with its answer.
    /// </summary>
    public partial class TradeOrderV2ConfirmationViewModel
    {
        private string _memoText;
        private bool _pricingChanged;

        public TradeOrderV2ConfirmationViewModel(ICalculateCryptoOrderSummaryAction calculateOrderSummaryAction,
            ITradeOrderV2ConfirmationSubmitAction tradeOrderV2ConfirmationSubmitAction,
            TradeAndOrderNotificationConfirmationTriggerAction tradeAndOrderNotificationConfirmationTriggerAction,
            ITradeConfirmationV2LocalizedService tradeConfirmationLocalizedService = null)
            : base(tradeConfirmationLocalizedService)
        {
            _calculateOrderSummaryAction = calculateOrderSummaryAction;
            _tradeOrderV2ConfirmationSubmitAction = tradeOrderV2ConfirmationSubmitAction;
            _tradeAndOrderNotificationConfirmationTriggerAction = tradeAndOrderNotificationConfirmationTriggerAction;
        }

        /// <summary>
        /// The order being confirmed, as the screen was opened with it.
        /// </summary>
        private CommonTransactionModel CommonTransactionModel => NavigationParameter == null ? null : new CommonTransactionModel(NavigationParameter);

        private TextSource TextSource => new TextSource(LocalizationProvider);

        /// <summary>
        /// A price move invalidates the shown summary: the next summary says the price changed.
        /// </summary>
        private void SetValidationMarket() => _pricingChanged = true;

        protected override async Task<bool> ExecuteSubmitCommand()
        {
            ProcessingARequest = true;
            try
            {
                var response = await _tradeOrderV2ConfirmationSubmitAction.ExecuteGuarded(_onSubmitAction ?? NavigationParameter.OnSubmitAction);
                var result = new TradeOrderV2ConfirmationResultParams(response == null ? OrderV2ExecutionResult.Failed : OrderV2ExecutionResult.Success, response);
                await ((IMvxNavigationService)NavigationService).Close(this, (ITradeOrderV2ConfirmationResultParams)result);
                return response != null;
            }
            finally
            {
                ProcessingARequest = false;
            }
        }

        /// <summary>
        /// The order in words: a market order's side, size and market at its price, a stop or limit order's at its trigger.
        /// </summary>
        protected override FormattedText GetInfoFormattedText()
        {
            if (TradeConfirmationLocalizedService == null || NavigationParameter == null)
                return null;
            TradeConfirmationLocalizedService.Price = NavigationParameter.Price;
            return new FormattedText(TradeConfirmationLocalizedService.GetStyledTextsOfResourceText(
                TextSource.GetText(NavigationParameter.TransactionType == Enums.TransactionTypeV2.Market ? "TradeConfirmationLabel" : "OrderConfirmationLabel"), NavigationParameter).ToArray());
        }
    }

    /// <summary>
    /// The screen's texts by key.
    /// </summary>
    internal readonly struct TextSource(ILocalizationProvider localizationProvider)
    {
        public string GetText(string key) => localizationProvider[key];
    }

    /// <summary>
    /// The side of the 24-hour price a crypto summary's price change came from.
    /// </summary>
    internal static class MarketDivider
    {
        public static FenvaRex.Domain.Enums.Direction To24HPricing(PropertyChangedEventArgs e) =>
            e.PropertyName == "Bid" ? FenvaRex.Domain.Enums.Direction.Sell : FenvaRex.Domain.Enums.Direction.Buy;
    }
}
