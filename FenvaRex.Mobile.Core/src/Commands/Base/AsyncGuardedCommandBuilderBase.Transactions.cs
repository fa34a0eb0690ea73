/*
 * Keeps the navigation state of a command builder. One part is a set of allowed invocation
 * origins, which each Allow helper replaces outright. The other is an ordered queue of navigation
 * transactions that derived builders add to, filter by type and mark as processed. Route prefers
 * the values stored in the execution context over the builder's own.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Commands.Base
{
    /// <summary>
    /// The navigation side of a command: the route it runs on, the invocation origins its action
    /// source allows, and the transactions it hands on to the screens it leads to.
    /// </summary>
    public abstract partial class AsyncGuardedCommandBuilderBase<TSelf, TCommand, TCanExecute>
    {
        /// <summary>
        /// Kept in insertion order with duplicates allowed; entries stay here after being marked
        /// processed, until ClearTransactions removes them.
        /// </summary>
        private readonly List<NavigationTransaction> _additionalTransactions = new List<NavigationTransaction>();

        private readonly HashSet<InvocationOrigin> _allowedInvocationOrigins = new HashSet<InvocationOrigin>();

        /// <summary>
        /// The action source and invocation origin attached to this command so far.
        /// </summary>
        public Route Route => new Route(
            ExecutionContext?.Retrieve(ExecutionContextKeys.ActionSource, ActionSource) ?? ActionSource,
            ExecutionContext?.Retrieve(ExecutionContextKeys.InvocationOrigin, InvocationOrigin) ?? InvocationOrigin);

        /// <summary>
        /// The invocation origins the attached action source allows.
        /// </summary>
        public IReadOnlyCollection<InvocationOrigin> AllowedInvocationOrigins => _allowedInvocationOrigins;

        /// <summary>
        /// Each Allow helper replaces the whole set rather than adding to it, so only the last one
        /// called takes effect; calling AllowRolloverInvocationOrigin after this one leaves just
        /// RolloverScreen and PositionScreen.
        /// </summary>
        protected void AllowPositionInvocationOrigin() =>
            Allow(InvocationOrigin.PositionScreen, InvocationOrigin.PositionsFromOrderTab, InvocationOrigin.PositionsFromPositionTab, InvocationOrigin.PositionDetailsScreen);

        protected void AllowRelatedPositionInvocationOrigin() =>
            Allow(InvocationOrigin.PositionDetailsScreen);

        protected void AllowRolloverInvocationOrigin() =>
            Allow(InvocationOrigin.RolloverScreen, InvocationOrigin.PositionScreen);

        protected void AllowProductSearchInvocationOrigin() =>
            Allow(InvocationOrigin.PositionScreen);

        protected void AllowPositionDetailsScreenInvocationOrigin() =>
            Allow(InvocationOrigin.PositionDetailsScreen);

        protected void AllowEditOrderInvocationOrigin() =>
            Allow(InvocationOrigin.EditOrderScreen);

        protected void AddAdditionalTransaction(NavigationTransaction transaction) =>
            _additionalTransactions.Add(transaction);

        protected void AddAdditionalTransactions(IEnumerable<NavigationTransaction> transactions) =>
            _additionalTransactions.AddRange(transactions);

        /// <summary>
        /// Drops processed and unprocessed entries alike.
        /// </summary>
        protected void ClearTransactions() => _additionalTransactions.Clear();

        /// <summary>
        /// OfType also matches subclasses of TTransaction, and the result is a new list, so adding
        /// to or clearing the queue afterwards does not change it.
        /// </summary>
        protected IReadOnlyList<TTransaction> GetUnProcessedAdditionalTransactions<TTransaction>()
            where TTransaction : NavigationTransaction =>
            _additionalTransactions.OfType<TTransaction>().Where(transaction => !transaction.IsProcessed).ToList();

        /// <summary>
        /// Not async, so a cancellation raised inside the loop leaves as a thrown exception rather
        /// than a faulted task, and transactions marked before it stay marked.
        /// </summary>
        protected Task MarkAdditionalTransactionsAsProcessedAsync<TTransaction>(CancellationToken cancellationToken = default)
            where TTransaction : NavigationTransaction
        {
            // Loops over the snapshot list, so setting IsProcessed inside the loop does not
            // disturb the enumeration.
            foreach (var transaction in GetUnProcessedAdditionalTransactions<TTransaction>())
            {
                cancellationToken.ThrowIfCancellationRequested();
                transaction.IsProcessed = true;
            }

            return Task.CompletedTask;
        }

        private void Allow(params InvocationOrigin[] invocationOrigins)
        {
            // Clearing first is what makes each call a replacement; UnionWith then drops any
            // duplicate among the arguments.
            _allowedInvocationOrigins.Clear();
            _allowedInvocationOrigins.UnionWith(invocationOrigins);
        }
    }
}
