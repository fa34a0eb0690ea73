/*
 * Opens the details screen for a tapped position row. Attaching a source chooses which invocation
 * origins are allowed, and attaching an origin adds the navigation transactions that the details
 * flow needs. Sources or origins not listed throw NotSupportedEnumException. On run, it reads the
 * market's open positions from the pool, keeps those whose order id matches the tapped one, builds
 * an aggregate from them and navigates with it.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using static FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums.ActionSource;
using static FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums.InvocationOrigin;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    public class PositionSelectedCommandBuilder : AsyncGuardedCommandBuilder<IPositionPO>, IPositionSelectedCommandBuilder
    {
        /// <summary>
        /// The factory and the pool are used only at run time to rebuild the aggregate; the details
        /// action serves both the navigation and the origin transactions.
        /// </summary>
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly INavigateToPositionDetailsAction _navigateToPositionDetailsAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionSelectedCommandBuilder(
            INavigateToPositionDetailsAction navigateToPositionDetailsAction,
            IPositionsAggregateFactory positionsAggregateFactory,
            IOpenPositionsPool openPositionsPool)
        {
            _navigateToPositionDetailsAction = navigateToPositionDetailsAction;
            _positionsAggregateFactory = positionsAggregateFactory;
            _openPositionsPool = openPositionsPool;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // Related, rollover and product-search sources each get their own origin sets; active,
            // history, order, contract-expiry and square-off sources share the position set.
            switch (actionSource)
            {
                case ActivePosition:
                    AllowPositionInvocationOrigin();
                    break;

                case RelatedPosition:
                    AllowRelatedPositionInvocationOrigin();
                    break;

                case HistoryPosition:
                    AllowPositionInvocationOrigin();
                    break;

                case Order:
                    AllowPositionInvocationOrigin();
                    break;

                case ContractExpiry:
                    AllowPositionInvocationOrigin();
                    break;

                case SquareOffExposure:
                    AllowPositionInvocationOrigin();
                    break;

                case RolloverPosition:
                    AllowRolloverInvocationOrigin();
                    break;

                case ProductSearchTab:
                    AllowProductSearchInvocationOrigin();
                    break;

                default:
                    // Any source outside the eight listed is rejected when it attaches, before the
                    // command can run.
                    throw new NotSupportedEnumException(actionSource);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            // From position details, the transactions lead back to details; from rollover, back to
            // details with DismissAll; from the position screen, forward to details.
            switch (invocationOrigin)
            {
                case PositionDetailsScreen:
                    AddAdditionalTransactions(_navigateToPositionDetailsAction.GetBackToPositionDetailsTransactions());
                    break;

                case RolloverScreen:
                    AddAdditionalTransactions(
                        _navigateToPositionDetailsAction.GetBackToPositionDetailsTransactions(
                            RouterResultChange.DismissAll));
                    break;

                case PositionScreen:
                    AddAdditionalTransactions(
                        _navigateToPositionDetailsAction.GetNavigateToPositionDetailsTransactions());
                    break;

                default:
                    // Only these three origins are accepted.
                    throw new NotSupportedEnumException(invocationOrigin);
            }
        }

        /// <summary>
        /// The aggregate is the selected position as the open positions pool holds it now, so its
        /// details show that position (a market's netted row opens all of them elsewhere).
        /// </summary>
        protected override async Task ExecuteCommandAction(IPositionPO item, CancellationToken cancellationToken = default)
        {
            // If the pool holds positions with order ids 7, 7 and 9 on the tapped market, a row
            // with order id 7 yields an aggregate of two positions; if none match, the factory
            // gets an empty list.
            var positionsAggregate = _positionsAggregateFactory.Create((await _openPositionsPool.GetOpenPositionsForMarket(item.Position.Market.Id))
                .Where(position => position.OrderId == item.Position.OrderId).ToList());

            // The rebuilt aggregate goes to the details action in a new payload whose flag is
            // false, with the command's cancellation token.
            await _navigateToPositionDetailsAction.ExecuteGuarded(new PositionDetailsPayload(positionsAggregate, false), cancellationToken);
        }
    }
}
