/*
 * Each simulation action's Execute forwards its parameters and token unchanged to its own
 * ExecuteInternal; SimulateTradeAction picks which of the two runs, the knockout one for knockout
 * markets.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <summary>
    /// The server's and the knockout's trade simulations run their ExecuteInternal.
    /// </summary>
    public partial class SimulateTradeFromApiAction
    {
        /// <summary>
        /// Whatever ExecuteInternal returns or throws becomes this action's result.
        /// </summary>
        protected override Task<ITradeSimulation> Execute(ITradeSimulationParams parameter, CancellationToken cancellationToken = default) =>
            ExecuteInternal(parameter, cancellationToken);
    }

    public partial class SimulateKnockoutTradeAction
    {
        protected override Task<ITradeSimulation> Execute(ITradeSimulationParams parameter, CancellationToken cancellationToken = default) =>
            ExecuteInternal(parameter, cancellationToken);
    }
}
