using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of SimulateKnockoutTradeAction use of it.
    /// </summary>
    public interface ISimulateKnockoutTradeAction : IGuardedResultAction<ITradeSimulationParams, ITradeSimulation>
    {
    }
}
