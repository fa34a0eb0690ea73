/*
 * Holds the crypto order confirmation screen's collaborators, which its constructor receives and
 * stores, and builds its disclosure command once, bound to this screen. Every field is readonly
 * and set only in the constructor, so the screen keeps the same builders and services for its
 * whole life.
 */
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.TradeV2;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public partial class CryptoOrderConfirmationViewModel
    {
        /// <summary>
        /// Builders for the confirmation's summary and header presentation objects.
        /// </summary>
        private readonly ICryptoOrderConfirmationSummaryPOBuilder _cryptoOrderConfirmationSummaryPOBuilder;
        private readonly ICryptoOrderConfirmationHeaderPOBuilder _cryptoOrderConfirmationHeaderPOBuilder;
        private readonly ICryptoOrderTermsService _cryptoOrderTermsService;
        /// <summary>
        /// The constructor only stores the account, settings and localization services.
        /// </summary>
        private readonly IClientAccountProvider _clientAccountProvider;
        private readonly IAggregatedSettingsService _aggregatedSettingsService;
        private readonly ILocalizationService _localizationService;

        public CryptoOrderConfirmationViewModel(
            ICryptoOrderConfirmationSummaryPOBuilder cryptoOrderConfirmationSummaryPOBuilder,
            ICryptoOrderConfirmationHeaderPOBuilder cryptoOrderConfirmationHeaderPOBuilder,
            ICryptoOrderTermsService cryptoOrderTermsService,
            IClientAccountProvider clientAccountProvider,
            IAggregatedSettingsService aggregatedSettingsService,
            ILocalizationService localizationService,
            INavigateToDisclosureCommandBuilder navigateToDisclosureCommandBuilder)
        {
            _cryptoOrderConfirmationSummaryPOBuilder = cryptoOrderConfirmationSummaryPOBuilder;
            _cryptoOrderConfirmationHeaderPOBuilder = cryptoOrderConfirmationHeaderPOBuilder;
            _cryptoOrderTermsService = cryptoOrderTermsService;
            _clientAccountProvider = clientAccountProvider;
            _aggregatedSettingsService = aggregatedSettingsService;
            _localizationService = localizationService;
            // The builder gets this screen as its data context before the command is built, so the
            // command acts on this confirmation. The property has no setter, so this is the only
            // command the screen ever has.
            NavigateToDisclosureCommand = navigateToDisclosureCommandBuilder.AttachDataContext(this).BuildCommand();
        }

        /// <summary>
        /// Opens the crypto partner's disclosure the confirmation holds.
        /// </summary>
        public IMvxAsyncCommand NavigateToDisclosureCommand { get; }
    }
}
