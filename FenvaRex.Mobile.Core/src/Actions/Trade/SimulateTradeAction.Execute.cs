using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public partial class SimulateTradeAction
    {
        /// <summary>
        /// A knockout market's trade is simulated with its knockout margin; any other trade as the
        /// server simulates it.
        /// </summary>
        protected override Task<ITradeSimulation> Execute(ITradeSimulationParams parameter, CancellationToken cancellationToken = default) =>
            parameter.MarketData.IsKnockout
                ? _simulateKnockoutTradeAction.ExecuteGuarded(parameter, cancellationToken)
                : _simulateTradeFromApiAction.ExecuteGuarded(parameter, cancellationToken);
    }
}
