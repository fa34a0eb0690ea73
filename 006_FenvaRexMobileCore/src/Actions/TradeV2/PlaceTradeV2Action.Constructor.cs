using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    public partial class PlaceTradeV2Action
    {
        public PlaceTradeV2Action(ITradeRequestV2Factory tradeRequestV2Factory, ITradeDataService tradeDataService,
            ITradeOrderConfirmationV2ParamsFactory tradeOrderConfirmationParamsFactory,
            ICashEquityOperationConfirmationService cashEquityOperationConfirmationService, IUserRepository userRepository)
            : base(tradeRequestV2Factory, tradeDataService)
        {
            _tradeOrderConfirmationParamsFactory = tradeOrderConfirmationParamsFactory;
            _cashEquityOperationConfirmationService = cashEquityOperationConfirmationService;
            _userRepository = userRepository;
        }
    }
}
