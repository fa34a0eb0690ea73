/*
 * Opens the details screen for a netted positions row using fresh data. It does not reuse the
 * positions held by the row. It asks the open-positions pool for all positions in the row's market
 * and direction, stamps each through the factory's SetTradeDay, and re-aggregates them with the
 * same factory. It then places the result on the navigate-to-details action. Action source and
 * invocation origin are not kept here; each is passed straight to that navigation action as it is
 * attached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
namespace FenvaRex.Mobile.Core.Commands.Positions
{
    public class PositionsAggregateEditCommandBuilder
        : AsyncGuardedCommandBuilder<IPositionsAggregatePO>, IPositionsAggregateEditCommandBuilder
    {
        private readonly INavigateToPositionDetailsAction _navigateToPositionDetailsAction;
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;
        private readonly IOpenPositionsPool _openPositionsPool;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionsAggregateEditCommandBuilder(INavigateToPositionDetailsAction navigateToPositionDetailsAction,
                                                    IPositionsAggregateFactory positionsAggregateFactory,
                                                    IOpenPositionsPool openPositionsPool)
        {
            _navigateToPositionDetailsAction = navigateToPositionDetailsAction;
            _positionsAggregateFactory = positionsAggregateFactory;
            _openPositionsPool = openPositionsPool;
        }

        /// <summary>
        /// Reports false, so the base class is not asked to show its long-operation notice for this
        /// command.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(IPositionsAggregatePO? item, CancellationToken cancellationToken = default)
        {
            // With no row there is no pool query and no navigation.
            if (item == null) return;

            // The query uses only the row's market id and direction, so the details show whatever
            // the pool holds for them now.
            IEnumerable<IPosition>? positions =
                await _openPositionsPool.GetByParameters(
                    new PositionsQueryParameters(item.MarketId, item.Direction)
                ).ConfigureAwait(false);

            // Materialized with ToList so SetTradeDay runs once per position, and not again each
            // time Aggregate enumerates the sequence.
            positions = positions.Select(position => _positionsAggregateFactory.SetTradeDay(position))
                .ToList().AsReadOnly();

            // One aggregate is built from all fetched positions, including a single one, and it is
            // what the details screen receives.
            var positionsAggregated = _positionsAggregateFactory.Aggregate(positions);

            // Awaited with ConfigureAwait(false); nothing runs after it, so leaving the caller's
            // context has no effect here.
            await _navigateToPositionDetailsAction.PlaceAction(positionsAggregated)
                .ConfigureAwait(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // Passed through immediately, so the source set last before execution is the one the
            // navigation uses.
            _navigateToPositionDetailsAction.AttachActionSource(actionSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            // Forwarded the same way as the action source, straight to the navigation action.
            _navigateToPositionDetailsAction.AttachInvocationOrigin(invocationOrigin);
        }
    }
}
