using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of RequestV2SimulationOnMarketOrderAction use of it.
    /// </summary>
    public interface IRequestV2SimulationOnMarketOrderAction : IGuardedResultAction<RequestV2SimulationMarketOrderParams, IPlaceOrderResponse>
    {
    }
}
