using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket
{
    /// <summary>
    /// What the crypto strategy calls: the crypto market order it sizes, the quantities saved per order type, the
    /// account's tradeable funds, and where a placed order goes.
    /// </summary>
    public partial class TradeTicketCoreCryptoStrategy
    {
        private readonly IMarginRepository _marginRepository;
        private readonly IUserRepository _userRepository;
        private readonly INavigateToViewModelAction<CryptoOrderConfirmationViewModel, ICryptoOrderConfirmationResponse> _navigateToCryptoOrderConfirmationAction;
        private readonly IPopToRootAndNavigateToViewModelAction<PortfolioViewModel, IPortfolioPrepareParams> _navigateToOrdersAndPositionsAction;

        /// <summary>
        /// The quantity last given to each order type (the V2 ticket's tab).
        /// </summary>
        private readonly Dictionary<TransactionTypeV2, decimal> _defaultQuantities = new Dictionary<TransactionTypeV2, decimal>();

        public TradeTicketCoreCryptoStrategy(
            ITradeTicketOrderTypesPOFactory tradeTicketOrderTypesPoFactory,
            IMapper mapper,
            ITradeTicketV2PreferredTransactionTypeService tradeTicketV2PreferredTransactionTypeService,
            IMarginRepository marginRepository,
            IUserRepository userRepository,
            INavigateToViewModelAction<CryptoOrderConfirmationViewModel, ICryptoOrderConfirmationResponse> navigateToCryptoOrderConfirmationAction,
            IPopToRootAndNavigateToViewModelAction<PortfolioViewModel, IPortfolioPrepareParams> navigateToOrdersAndPositionsAction)
            : base(tradeTicketOrderTypesPoFactory, mapper, tradeTicketV2PreferredTransactionTypeService)
        {
            _marginRepository = marginRepository;
            _userRepository = userRepository;
            _navigateToCryptoOrderConfirmationAction = navigateToCryptoOrderConfirmationAction;
            _navigateToOrdersAndPositionsAction = navigateToOrdersAndPositionsAction;
        }

        public override DisclaimerType DisclaimerType => DisclaimerType.Crypto;

        /// <summary>
        /// A placed crypto order goes on to its confirmation, not back through the ticket's close button.
        /// </summary>
        public override bool IsCloseOkButtonAvailable => false;

        /// <summary>
        /// The crypto market order the ticket has selected; it holds the amount.
        /// </summary>
        private ITradeTicketCryptoMarketOrderPO AmountPO => TradeTicketOrderTypesPO.SelectedCollectionItem as ITradeTicketCryptoMarketOrderPO;

        /// <summary>
        /// A crypto order fills at market and opens a position.
        /// </summary>
        public override Task NavigateOnNewOrderReceived() =>
            _navigateToOrdersAndPositionsAction.ExecuteGuarded(PortfolioPrepareParams.OpenPositions);

        /// <summary>
        /// The placed order's confirmation, under the user's trading account.
        /// </summary>
        public override Task NavigateOnOrderClosed(IPlaceOrderV2Response parameter) =>
            _navigateToCryptoOrderConfirmationAction.ExecuteGuarded(
                new CryptoOrderConfirmationResponse(MarketPO.Market, parameter, _userRepository.CurrentTradingAccountCode, default));

        /// <summary>
        /// The account's tradeable funds are what the crypto order can trade, on either side.
        /// </summary>
        private async Task AttachTradingInformation(Direction direction)
        {
            var margin = await _marginRepository.GetClientAccountMargin();
            AmountPO?.UpdateTradeableFunds(margin.TradeableFunds);
        }
    }
}
