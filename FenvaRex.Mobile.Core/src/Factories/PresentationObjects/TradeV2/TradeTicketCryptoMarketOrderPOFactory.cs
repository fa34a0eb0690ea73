/*
 * Collects what a crypto market-order ticket is built from. That covers localized text, the crypto
 * summary presentation factory, currencies, the crypto summary calculation and place-trade
 * actions, the open-positions pool, a crypto validator factory, the interesting-items repository,
 * analytics and the user repository. The constructor assigns each of its ten arguments as given
 * and does no other work.
 */
using FenvaRex.Domain.Pools.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Validators.ValidationProperties.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public partial class TradeTicketCryptoMarketOrderPOFactory : ITradeTicketCryptoMarketOrderPOFactory
    {
        private readonly ILocalizationProvider _localizationProvider;
        /// <summary>
        /// Its Create starts each summary from the calculator's empty summary, so every summary it
        /// makes begins empty.
        /// </summary>
        private readonly ICryptoOrderSummaryV2POFactory _orderSummaryPOFactory;
        private readonly ICurrencyRepository _currencyRepository;
        /// <summary>
        /// This calculation action for crypto summaries is distinct from the calculator the summary
        /// factory uses for its empty starting point.
        /// </summary>
        private readonly ICalculateCryptoOrderSummaryAction _calculateCryptoOrderSummaryAction;
        private readonly IOpenPositionsPool _openPositionsPool;
        /// <summary>
        /// Gives validators over crypto validation properties, separate from the stop-limit
        /// validator factory that the cash-equity tickets use.
        /// </summary>
        private readonly IValidatorFactory<ICryptoValidationProperties> _cryptoValidatorFactory;
        private readonly IPlaceTradeV2Action _placeTradeV2Action;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IAnalyticsService _analyticsService;

        /// <summary>
        /// NoInlining keeps this constructor out of its callers' compiled code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketCryptoMarketOrderPOFactory(
            ILocalizationProvider localizationProvider,
            ICryptoOrderSummaryV2POFactory orderSummaryPOFactory,
            ICurrencyRepository currencyRepository,
            ICalculateCryptoOrderSummaryAction calculateCryptoOrderSummaryAction,
            IOpenPositionsPool openPositionsPool,
            IValidatorFactory<ICryptoValidationProperties> cryptoValidatorFactory,
            IPlaceTradeV2Action placeTradeV2Action,
            IInterestingItemsRepository interestingItemsRepository,
            IAnalyticsService analyticsService,
            IUserRepository userRepository)
        {
            _localizationProvider = localizationProvider;
            _orderSummaryPOFactory = orderSummaryPOFactory;
            _currencyRepository = currencyRepository;
            _calculateCryptoOrderSummaryAction = calculateCryptoOrderSummaryAction;
            _openPositionsPool = openPositionsPool;
            _cryptoValidatorFactory = cryptoValidatorFactory;
            _placeTradeV2Action = placeTradeV2Action;
            _interestingItemsRepository = interestingItemsRepository;
            _analyticsService = analyticsService;
            _userRepository = userRepository;
        }
    }
}
