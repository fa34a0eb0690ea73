/*
 * Turns a tapped row into a positions aggregate and hands it to one of two close actions. The
 * base's FireAsync runs first, so if it throws, nothing is closed. The actions take their inputs
 * as properties rather than arguments, so Attach fills them right before each call. The same
 * action instances serve every run of this builder, and each run overwrites what the previous one
 * set.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// This version's quick close of a row that is not crypto (QuickClosePositionCommandBuilder.cs is another version's):
    /// a netted row closes its aggregate, a single row its own position, at the market's price through the close-positions
    /// actions, as the other version's does: positions held one way through the same-direction close, held both ways
    /// through the multi-direction close, once the user has confirmed it (the base's step).
    /// </summary>
    public class QuickClosePositionCommandBuilder : QuickClosePositionCommandBuilderBase, IQuickClosePositionCommandBuilder
    {
        private readonly ICloseSameDirectionPositionsAction _closeSameDirectionPositionsAction;
        private readonly ICloseMultiDirectionPositionsAction _closeMultiDirectionPositionsAction;
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;

        public QuickClosePositionCommandBuilder(IDialogService dialogService, ILocalizationProvider localizationProvider,
            ICloseSameDirectionPositionsAction closeSameDirectionPositionsAction,
            ICloseMultiDirectionPositionsAction closeMultiDirectionPositionsAction, IPositionsAggregateFactory positionsAggregateFactory)
            : base(dialogService, localizationProvider)
        {
            _closeSameDirectionPositionsAction = closeSameDirectionPositionsAction;
            _closeMultiDirectionPositionsAction = closeMultiDirectionPositionsAction;
            _positionsAggregateFactory = positionsAggregateFactory;
        }

        protected override async Task ExecuteCommandAction(IPOBase parameter, CancellationToken cancellationToken = default)
        {
            await base.FireAsync(parameter, cancellationToken);

            // An aggregate row closes its whole aggregate; any other parameter is cast to
            // IPositionPO, so a parameter that is neither throws InvalidCastException. A single
            // position becomes a one-item aggregate: position P gives an aggregate of [P].
            var aggregate = parameter is IPositionsAggregatePO aggregatePO
                ? aggregatePO.PositionsAggregate
                : _positionsAggregateFactory.Create(new List<IPosition> { ((IPositionPO)parameter).Position });
            // Every position of the aggregate is passed for closing, not a subset.
            var closePositionsParameter = new ClosePositionsParameter(aggregate, aggregate.Positions);

            // IsOneDirection picks the action, and Attach and the call must target that same
            // action, since the call reads what Attach set.
            if (aggregate.IsOneDirection)
            {
                Attach(_closeSameDirectionPositionsAction, closePositionsParameter, aggregate);
                await _closeSameDirectionPositionsAction.CloseSameDirectionPositionAsync(cancellationToken);
            }
            else
            {
                Attach(_closeMultiDirectionPositionsAction, closePositionsParameter, aggregate);
                await _closeMultiDirectionPositionsAction.CloseMultiDirectionPositionAsync(cancellationToken);
            }
        }

        /// <summary>
        /// Copies this command's ActionSource, Route and InvocationOrigin so the action reports the
        /// same origin, then sets the close parameter and the aggregate's positions as PositionPos.
        /// </summary>
        private void Attach<TResponse>(IClosePositionsActionBase<TResponse> action, ClosePositionsParameter closePositionsParameter, IPositionsAggregate aggregate)
        {
            action.ActionSource = ActionSource;
            action.Route = Route;
            action.InvocationOrigin = InvocationOrigin;
            action.ClosePositionsParameter = closePositionsParameter;
            action.PositionPos = aggregate.Positions;
        }
    }
}
