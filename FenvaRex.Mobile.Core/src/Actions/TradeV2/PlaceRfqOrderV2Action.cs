/*
 * Places an order against a request-for-quote. The factory builds the order request from the
 * parameter's stake factor, and a deadline is set a number of seconds from now. The trade
 * repository then submits both with the caller's cancellation token and returns its response.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using DryIoc;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    [Reuse(ReuseType.Transient)]
    public partial class PlaceRfqOrderV2Action : GuardedResultAction<IPlaceRfqOrderV2ActionParams, IPlaceOrderResponse>, IPlaceRfqOrderV2Action
    {
        private readonly IRfqOrderRequestV2Factory _rfqOrderRequestV2Factory;
        private readonly ITradeRepository _tradeRepository;

        public PlaceRfqOrderV2Action(IRfqOrderRequestV2Factory rfqOrderRequestV2Factory, ITradeRepository tradeRepository)
        {
            _rfqOrderRequestV2Factory = rfqOrderRequestV2Factory;
            _tradeRepository = tradeRepository;
        }

        protected override async Task<IPlaceOrderResponse> ApplyAsync(IPlaceRfqOrderV2ActionParams parameter, CancellationToken cancellationToken)
        {
            var placeOrderRequest = _rfqOrderRequestV2Factory.GetOrderRequestV2(parameter.StakeFactor);

            // Uses local clock time, not UTC. With a DeadlineInSeconds of 30, the deadline is 30
            // seconds after this line runs; a negative value gives a time already past.
            var deadline = DateTime.Now.AddSeconds(parameter.DeadlineInSeconds);

            return await _tradeRepository.PlaceQuoteBasedOrderAsync(placeOrderRequest, deadline, cancellationToken);
        }
    }
}
