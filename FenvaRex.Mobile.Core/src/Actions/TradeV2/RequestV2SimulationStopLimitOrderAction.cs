/*
 * Simulates a stop or limit order. Execute builds a stop-limit create request from the parameters
 * and hands it to the order simulation service with the caller's token. The mapper converts the
 * parameter's transaction type into the OrderV2Type the request needs, and the expiry is fixed at
 * GTC for every simulation.
 */
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using MapsterMapper;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using DryIoc;
using FenvaRex.Domain.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderExpiryType = FenvaRex.Domain.Enums.OrderExpiryType;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    [Reuse(ReuseType.Transient)]
    public class RequestV2SimulationStopLimitOrderAction : GuardedResultAction<IRequestV2SimulationStopLimitOrderParam, IPlaceOrderResponse>, IRequestV2SimulationStopLimitOrderAction
    {
        private readonly IOrderSimulationService _orderSimulationService;
        /// <summary>
        /// Given Price and Quantity through GetValueOrDefault, so a null price or quantity is sent
        /// as 0. For example, a limit simulation with no price entered goes out with price 0 and
        /// expiry GTC.
        /// </summary>
        private readonly IStopLimitOrderCreateRequestV2Factory _orderRequestV2Factory;
        /// <summary>
        /// Converts TransactionType to OrderV2Type, the order type the factory takes.
        /// </summary>
        private readonly IMapper _mapper;

        public RequestV2SimulationStopLimitOrderAction(IOrderSimulationService orderSimulationService, IStopLimitOrderCreateRequestV2Factory orderRequestV2Factory, IMapper mapper)
        {
            _orderSimulationService = orderSimulationService;
            _orderRequestV2Factory = orderRequestV2Factory;
            _mapper = mapper;
        }

        /// <summary>
        /// Simulates the stop or limit order at the entered price; the transaction type names the
        /// order type.
        /// </summary>
        protected override Task<IPlaceOrderResponse> Execute(IRequestV2SimulationStopLimitOrderParam parameter, CancellationToken cancellationToken = default) =>
            _orderSimulationService.SimulateOrderV2(_orderRequestV2Factory.Create(parameter.Market, parameter.Price.GetValueOrDefault(), parameter.Direction,
                _mapper.Map<OrderV2Type>(parameter.TransactionType), parameter.Quantity.GetValueOrDefault(), OrderExpiryType.GTC, parameter.TransactionId), cancellationToken);
    }
}
