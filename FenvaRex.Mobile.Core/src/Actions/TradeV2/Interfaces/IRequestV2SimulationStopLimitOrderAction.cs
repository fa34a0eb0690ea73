using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of RequestV2SimulationStopLimitOrderAction use of it.
    /// </summary>
    public interface IRequestV2SimulationStopLimitOrderAction : IGuardedResultAction<IRequestV2SimulationStopLimitOrderParam, IPlaceOrderResponse>
    {
    }
}
