using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    public partial class RefreshPositionCommandBuilder
    {
        /// <summary>
        /// Replaces the screen's positions with their current state; positions closed meanwhile
        /// drop out, and when none is left the screen keeps what it shows.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            var shownOrderIds = DataContext.PositionsAggregate.Positions.Select(position => position.OrderId).ToList();
            var updated = await GetUpdatedPositionsAggregatesAsync(cancellationToken);
            var positions = updated.Positions.Where(position => shownOrderIds.Contains(position.OrderId)).ToList();
            if (positions.Count == 0)
            {
                return;
            }

            DataContext.PositionsAggregate = _positionsAggregateFactory.Create(positions);
        }
    }
}
