/*
 * Closes a batch of open portfolio items and reports with one snackbar whether all of them closed.
 * Execute first publishes the long-run notice. It then turns the mixed list of presentation
 * objects into position aggregates kept in a field, and walks them in order, awaiting each close
 * before the next one starts. Crypto markets are closed position by position through the V2 close,
 * and other markets as whole aggregates. Every outcome is folded into one flag that picks the
 * final snackbar's text.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using MvvmCross.Base;
using MvvmCross.Plugin.Visibility;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll
{
    public class CloseAllPositionsAction : CloseAllTradesActionBase, ICloseAllPositionsAction
    {
        private readonly IClosePositionAction _closePositionAction;
        private readonly IClosePositionV2Action _closePositionV2Action;
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;
        private readonly IActiveOrdersDraleliaUpdatesListenerProcessor _activeOrdersDraleliaUpdatesListenerProcessor;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly ITradesHistoryPool _tradesHistoryPool;

        /// <summary>
        /// Rebuilt by GetAndSubscribePositionsAggregates at the start of every Execute and read by
        /// the loop right after, so each run replaces the previous list.
        /// </summary>
        private List<IPositionsAggregate> _positionsAggregates;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloseAllPositionsAction(
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            IClosePositionAction closePositionAction,
            IClosePositionV2Action closePositionV2Action,
            IPositionsAggregateFactory positionsAggregateFactory,
            IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor,
            IOpenPositionsPool openPositionsPool,
            ITradesHistoryPool tradesHistoryPool)
            : base(dialogService, mainThreadAsyncDispatcher)
        {
            _closePositionAction = closePositionAction;
            _closePositionV2Action = closePositionV2Action;
            _positionsAggregateFactory = positionsAggregateFactory;
            _activeOrdersDraleliaUpdatesListenerProcessor = activeOrdersDraleliaUpdatesListenerProcessor;
            _openPositionsPool = openPositionsPool;
            _tradesHistoryPool = tradesHistoryPool;
        }

        /// <summary>
        /// Closes every given aggregate: a crypto market's positions one by one through the V2
        /// close, any other market's aggregate at its next price.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task Execute(IEnumerable<IPOBase> parameter, CancellationToken cancellationToken = default)
        {
            // The notice is published before any close starts, so the whole sequence of awaited
            // closes runs after it.
            StartLongRunningAsyncOperation();
            GetAndSubscribePositionsAggregates(parameter);

            // A close refused (its exception handled) gives no result, and the close-all tells that
            // some positions stayed open.
            var allClosed = true;
            // Aggregates are closed one after another; a close that fails does not stop the rest,
            // it only clears allClosed.
            foreach (var positionsAggregate in _positionsAggregates)
            {
                if (positionsAggregate.Market.MarketSettingsType == MarketSettingsType.Crypto)
                {
                    // Each crypto position is closed on its own and its boolean result folded in.
                    // For example, three positions returning true, false, true leave allClosed
                    // false. An aggregate with no positions leaves the flag unchanged.
                    foreach (var position in positionsAggregate.Positions)
                        allClosed &= await _closePositionV2Action.ExecuteGuarded(position, cancellationToken);
                }
                else
                {
                    // A non-crypto aggregate is closed as a whole, and any non-null result counts
                    // as closed, whatever it holds.
                    allClosed &= await _closePositionAction.ExecuteGuarded(positionsAggregate, cancellationToken) != null;
                }
            }

            // The flag only chooses the resource key, and the base looks up the text. An empty
            // parameter skips the loop and reports that all positions closed.
            ShowResultSnackbar(allClosed ? "AllPositionsClosedSuccessfully" : "SomePositionsWereNotClosed");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        /// <summary>
        /// Takes the aggregates of the open position items that are to be closed; the list's single position rows are
        /// gathered into one aggregate per market (as the quick close makes one of its row).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAndSubscribePositionsAggregates(IEnumerable<IPOBase> openPositions)
        {
            // Aggregate rows are taken as they are. Single position rows are grouped by MarketId,
            // and one new aggregate is built per group. For example, rows for markets A, A and B
            // give two new aggregates, appended after any existing ones. Items of any other type
            // are dropped. openPositions is enumerated twice, so it must yield the same items each
            // time.
            _positionsAggregates = openPositions.OfType<IPositionsAggregatePO>().Select(po => po.PositionsAggregate)
                .Concat(openPositions.OfType<IPositionPO>().GroupBy(po => po.MarketId)
                    .Select(rows => _positionsAggregateFactory.Create(rows.Select(po => po.Position).ToList())))
                .ToList();
        }
    }
}
