using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    public partial class PlaceTradeV2Action
    {
        /// <summary>
        /// The confirmation's parameters factory and service are optional: without them the order is placed at once.
        /// </summary>
        public PlaceTradeV2Action(ITradeRequestV2Factory tradeRequestV2Factory, ITradeDataService tradeDataService,
            IUserRepository userRepository, ITradeOrderConfirmationV2ParamsFactory tradeOrderConfirmationParamsFactory = null,
            ICashEquityOperationConfirmationService cashEquityOperationConfirmationService = null)
            : base(tradeRequestV2Factory, tradeDataService)
        {
            _tradeOrderConfirmationParamsFactory = tradeOrderConfirmationParamsFactory;
            _cashEquityOperationConfirmationService = cashEquityOperationConfirmationService;
            _userRepository = userRepository;
        }

        /// <summary>
        /// A cash-equity client who asks to confirm cash-equity orders places the order from the confirmation screen: the
        /// action returns what it placed there (null if closed without); any other order is placed at once.
        /// </summary>
        protected override async Task<IPlaceOrderV2Response> Execute(IPlaceTradeV2ActionParams parameter, CancellationToken cancellationToken = default)
        {
            Func<Task<IPlaceOrderV2Response>> placeOrder = () => base.Execute(parameter, cancellationToken);

            if (_cashEquityOperationConfirmationService == null || parameter is not IPlaceOrderV2ActionParamsBase order
                || _userRepository.GetUser()?.Roles?.IsCashEquityUser != true
                || await _cashEquityOperationConfirmationService.ShouldAskConfirmation() == false)
                return await placeOrder();

            var result = await _cashEquityOperationConfirmationService.NavigateToConfirmation(_tradeOrderConfirmationParamsFactory.Create(order, placeOrder));
            return result?.PlaceOrderV2Response;
        }
    }
}
