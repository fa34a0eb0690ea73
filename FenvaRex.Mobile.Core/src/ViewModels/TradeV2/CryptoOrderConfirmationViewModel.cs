/*
 * Fills a crypto order confirmation screen from its navigation response. Summary and header
 * presentation objects are built from the response, the disclosure HTML is fetched, and the
 * sentence-cased trading account code and an optional proceeds disclaimer are set.
 */
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public partial class CryptoOrderConfirmationViewModel
        : ChartContainerViewModelBase<ICryptoOrderConfirmationResponse>, ICryptoOrderConfirmationViewModel
    {
        public ICryptoOrderConfirmationSummaryPO CryptoOrderConfirmationSummaryPO { get; private set; }
        public ICryptoOrderConfirmationHeaderPO CryptoOrderConfirmationHeaderPO { get; private set; }
        public string ZeroHashDisclosureHtml { get; private set; }
        public ICryptoOrderSummaryV2PO OrderSummaryPO { get; private set; }
        public string CurrentTradingAccountCode { get; private set; }
        public string ProceedsDisclaimer { get; private set; }

        /// <summary>
        /// Because this method is async void, it returns to its caller at the first await. The
        /// remaining properties are then set one after another in the order shown, and exceptions
        /// from the builders or the terms service are not returned to the caller.
        /// </summary>
        public override async void Prepare(ICryptoOrderConfirmationResponse parameter)
        {
            NavigationParameter = parameter;
            CryptoOrderConfirmationSummaryPO = await _cryptoOrderConfirmationSummaryPOBuilder.BuildByParent(parameter);
            CryptoOrderConfirmationHeaderPO = await _cryptoOrderConfirmationHeaderPOBuilder.BuildByParent(
                parameter.CryptoOrderResponsePO);
            ZeroHashDisclosureHtml = await _cryptoOrderTermsService.GetZeroHashDisclosureHtml();
            CurrentTradingAccountCode = _clientAccountProvider.TradingAccount.AccountCode().SentenceCase();
            // ProceedsDisclaimer stays unset unless the client's OrderProceedsDisclaimer setting
            // is on.
            if (_aggregatedSettingsService.CurrentClientSettings.OrderProceedsDisclaimer)
            {
                ProceedsDisclaimer = _localizationService.SettingsOrderProceedsDisclaimer;
            }
        }
    }
}
