/*
 * Requests a simulation of a market order. Execute builds a trade request from the parameter's
 * direction, quantity, market and transaction id, then passes it to the order simulation service
 * with the caller's token and returns the simulated response.
 */
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using DryIoc;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    [Reuse(ReuseType.Transient)]
    public class RequestV2SimulationOnMarketOrderAction : GuardedResultAction<RequestV2SimulationMarketOrderParams, IPlaceOrderResponse>, IRequestV2SimulationOnMarketOrderAction
    {
        private readonly ITradeRequestV2Factory _tradeRequestV2Factory;
        private readonly IOrderSimulationService _orderSimulationService;

        public RequestV2SimulationOnMarketOrderAction(IOrderSimulationService orderSimulationService, ITradeRequestV2Factory tradeRequestV2Factory)
        {
            _orderSimulationService = orderSimulationService;
            _tradeRequestV2Factory = tradeRequestV2Factory;
        }

        /// <summary>
        /// GetValueOrDefault turns a missing quantity into 0, so a null quantity still produces a
        /// request, simulated for a quantity of 0 rather than failing here.
        /// </summary>
        protected override Task<IPlaceOrderResponse> Execute(RequestV2SimulationMarketOrderParams parameter, CancellationToken cancellationToken = default) =>
            _orderSimulationService.SimulateTradeV2(_tradeRequestV2Factory.Create(parameter.Direction, parameter.Quantity.GetValueOrDefault(), parameter.Market,
                parameter.TransactionId), cancellationToken);
    }
}
