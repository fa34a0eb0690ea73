using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Base
{
    public abstract class PlaceTradeV2ActionBase : GuardedResultAction<IPlaceTradeV2ActionParams, IPlaceOrderV2Response>
    {
        private readonly ITradeRequestV2Factory _tradeRequestV2Factory;
        private readonly ITradeDataService _tradeDataService;

        protected PlaceTradeV2ActionBase(ITradeRequestV2Factory tradeRequestV2Factory,
            ITradeDataService tradeDataService)
        {
            _tradeRequestV2Factory = tradeRequestV2Factory;
            _tradeDataService = tradeDataService;
        }

        /// <summary>
        /// Places the trade as a market order of the parameter's size under its transaction id.
        /// </summary>
        protected Task<IPlaceOrderV2Response> PlaceTradeAsync(IPlaceTradeV2ActionParams parameter, CancellationToken cancellationToken) =>
            _tradeDataService.PlaceTradeV2(
                _tradeRequestV2Factory.Create(parameter.Direction, parameter.Quantity, parameter.Market, parameter.TransactionId),
                cancellationToken: cancellationToken);
    }
}
