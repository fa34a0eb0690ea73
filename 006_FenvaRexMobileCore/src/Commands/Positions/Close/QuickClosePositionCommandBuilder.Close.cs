using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// This version's quick close of a row that is not crypto (QuickClosePositionCommandBuilder.cs is another version's):
    /// a netted row closes its aggregate, a single row its own position, through the close-position action.
    /// </summary>
    public class QuickClosePositionCommandBuilder : AsyncGuardedCommandBuilder<IPOBase>, IQuickClosePositionCommandBuilder
    {
        private readonly IClosePositionAction _closePositionAction;
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;

        public QuickClosePositionCommandBuilder(IClosePositionAction closePositionAction, IPositionsAggregateFactory positionsAggregateFactory)
        {
            _closePositionAction = closePositionAction;
            _positionsAggregateFactory = positionsAggregateFactory;
        }

        protected override Task ExecuteCommandAction(IPOBase parameter, CancellationToken cancellationToken = default) =>
            _closePositionAction.ExecuteGuarded(parameter is IPositionsAggregatePO aggregate
                ? aggregate.PositionsAggregate
                : _positionsAggregateFactory.Create(new List<IPosition> { ((IPositionPO)parameter).Position }), cancellationToken);
    }
}
