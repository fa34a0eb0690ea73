/*
 * Holds the active orders in memory as lists under int keys, and tracks transactions that are
 * waiting for confirmation from the Dralelia stream. ActiveOrdersPool loads orders through the
 * fetching strategy context. When no ids are given it uses every id from the account-id provider,
 * and it answers queries by flattening all the lists. ActiveTransactionsPool keeps two concurrent
 * dictionaries keyed by transaction id: pending results registered by SetOrderNeedsUpdate, and
 * completion sources awaited by WaitForOrderUpdate. DraleliaUpdateEnqueued and SetOrderAsUpdated
 * complete a source with its pending result, whichever side arrives first creating the shared
 * source. ClearListOfOrdersThatNeedUpdate fails the waiters of entries older than
 * maxWaitingTimeMs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using JetBrains.Annotations;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia;
using Polly;
using Polly.Timeout;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using Task = System.Threading.Tasks.Task;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;

namespace FenvaRex.Domain.Adapter.Pools
{
    /// <summary>
    /// Every query here flattens all order lists in Items, so results span every loaded key in
    /// dictionary enumeration order.
    /// </summary>
    [PublicAPI]
    [SuppressMessage("Miscellaneous", "CA1062:Validate arguments of public methods", Justification = "PropertyAccessors")]
    [SingleInstanceIoCRegistration(false)]
    public class ActiveOrdersPool : ActiveTransactionsPool<IOrder>, IActiveOrdersPool
    {
        /// <summary>
        /// Performs the actual fetch in GetItems; this class holds no other data source.
        /// </summary>
        private readonly IFetchingOrdersStrategyContext _fetchingOrdersStrategyContext;
        /// <summary>
        /// Supplies the account ids whenever GetItems receives null, which InitializeItems always
        /// passes.
        /// </summary>
        private readonly IUserAccountIdsProvider _userAccountIdsProvider;
        /// <summary>
        /// Used only by GetActiveOrdersAggregate to wrap the flattened order list.
        /// </summary>
        private readonly IActiveOrdersFactory _activeOrdersFactory;

        /// <summary>
        /// The listener goes to the base pool; the other three dependencies are only stored and are
        /// first used by loading and queries.
        /// </summary>
        public ActiveOrdersPool(IActiveOrdersPoolLSUpdatesListener draleliaUpdatesListener,
            IFetchingOrdersStrategyContext fetchingOrdersStrategyContext,
            IUserAccountIdsProvider userAccountIdsProvider,
            IActiveOrdersFactory activeOrdersFactory) : base(draleliaUpdatesListener)
        {
            _fetchingOrdersStrategyContext = fetchingOrdersStrategyContext;
            _userAccountIdsProvider = userAccountIdsProvider;
            _activeOrdersFactory = activeOrdersFactory;
        }

        /// <summary>
        /// A null maxResults becomes int.MaxValue, meaning no limit; zero or a negative value
        /// yields an empty list. Example: maxResults 3 over lists of 2 and 4 orders returns both
        /// orders of the first list and the first of the second.
        /// </summary>
        public Task<IList<IOrder>> GetActiveOrders(int? maxResults = null) =>
            ExecuteSafe(() => (IList<IOrder>)Items.Values.SelectMany(orders => orders).Take(maxResults ?? int.MaxValue).ToList());

        /// <summary>
        /// The aggregate is built with an empty positions list, so it carries orders only.
        /// </summary>
        public async Task<IActiveOrdersAggregate> GetActiveOrdersAggregate(int? maxResults = null) =>
            _activeOrdersFactory.Create(await GetActiveOrders(maxResults), new List<IPosition>());

        /// <summary>
        /// Returns null when no order matches; if the same OrderId appears in several lists, the
        /// first one enumerated wins.
        /// </summary>
        public Task<IOrder> GetOrder(int orderId) =>
            ExecuteSafe(() => Items.Values.SelectMany(orders => orders).FirstOrDefault(order => order.OrderId == orderId));

        /// <summary>
        /// Only orders implementing IDMAOrder are searched, with an exact string match on
        /// ClientOrderId. On a miss with updateIfNotFound, it refreshes once and retries with
        /// false, so the recursion is at most one level deep and a second miss returns null.
        /// </summary>
        public async Task<IOrder> GetDMAOrder(string clientOrderId, bool updateIfNotFound)
        {
            var order = await ExecuteSafe(() => Items.Values.SelectMany(orders => orders).OfType<IDMAOrder>().FirstOrDefault(o => o.ClientOrderId == clientOrderId));
            if (order != null || !updateIfNotFound)
                return order;

            await Refresh();
            return await GetDMAOrder(clientOrderId, false);
        }

        /// <summary>
        /// Orders whose Market is null never match, since the null-conditional comparison with an
        /// int is false.
        /// </summary>
        public Task<IList<IOrder>> GetActiveOrdersForMarket(int marketId) =>
            ExecuteSafe(() => (IList<IOrder>)Items.Values.SelectMany(orders => orders).Where(order => order.Market?.Id == marketId).ToList());

        /// <summary>
        /// Passing null makes GetItems load every account id from the provider, and the whole
        /// result replaces the stored items.
        /// </summary>
        protected override async Task InitializeItems() => ReplaceItems(await GetItems(null));

        /// <summary>
        /// No result limit is passed to the fetch; the null check is what turns the InitializeItems
        /// call into an all-accounts load.
        /// </summary>
        protected override Task<IDictionary<int, IList<IOrder>>> GetItems(IList<int> tradingAccountId) =>
            ExecuteAction(() => _fetchingOrdersStrategyContext.GetActiveOrders(tradingAccountId ?? _userAccountIdsProvider.GetTradingAccountIds(), null, CancellationToken));

        /// <summary>
        /// Replacement is delegated account-wise to the base, and its success flag is returned
        /// unchanged.
        /// </summary>
        protected override bool ReplaceItems(IDictionary<int, IList<IOrder>> newItems) => ReplaceAccountsItems(newItems);
    }

    /// <summary>
    /// Pairs transactions awaiting confirmation from the Dralelia stream with completion
    /// sources that waiters await, keyed by transaction id.
    /// </summary>
    public abstract class ActiveTransactionsPool<T> : TransactionsPool<T>, IActiveTransactionsPool
        where T : class, ITransactionResultBase
    {
        /// <summary>
        /// Pending results by transaction Id, added by SetOrderNeedsUpdate and removed when an
        /// update consumes them, when their source completes, or when they are older than
        /// maxWaitingTimeMs.
        /// </summary>
        private readonly ConcurrentDictionary<string, ITransactionResultBase> transactionsNeedsUpdateById = new ConcurrentDictionary<string, ITransactionResultBase>();
        /// <summary>
        /// The source for an id is created by whichever runs first, WaitForOrderUpdate or
        /// DraleliaUpdateEnqueued, so the waiter and the notification meet on one object in either
        /// order. RunContinuationsAsynchronously keeps awaiting code from running inline on the
        /// completing thread.
        /// </summary>
        private readonly ConcurrentDictionary<string, TaskCompletionSource<ITransactionResultBase>> tasksWaitingForDraleliaUpdate = new ConcurrentDictionary<string, TaskCompletionSource<ITransactionResultBase>>();
        /// <summary>
        /// The same 5000 ms serves as the wait timeout and as the age limit in the purge.
        /// </summary>
        private readonly int maxWaitingTimeMs = 5000;
        /// <summary>
        /// Optional; every use is null-conditional, and its absence is reported through Trace.
        /// </summary>
        protected Microsoft.Extensions.Logging.ILogger SafeTasksOperationsBlockUntilUpdateCompletedLogger;

        protected ActiveTransactionsPool(DraleliaListeners.Interfaces.Listeners.ITransactionPoolLSUpdatesListener<T> draleliaUpdatesListener) : base(draleliaUpdatesListener)
        {
        }

        /// <summary>
        /// Consults only the pending-results dictionary, not whether anyone is waiting.
        /// </summary>
        public bool IsOrderWaitingForUpdate(ITransactionResultBase transactionResultBase) =>
            this.transactionsNeedsUpdateById.ContainsKey(transactionResultBase.Id);

        /// <summary>
        /// Waits for the streamed update of the transaction; after maxWaitingTimeMs without one,
        /// the wait fails with a TimeoutException and expired pending transactions are dropped.
        /// </summary>
        public async Task WaitForOrderUpdate(ITransactionResultBase transactionResultBase)
        {
            // GetOrAdd reuses a source that was already created or completed by the stream side,
            // so the await can finish immediately.
            var waiter = this.tasksWaitingForDraleliaUpdate.GetOrAdd(transactionResultBase.Id, _ => new TaskCompletionSource<ITransactionResultBase>(TaskCreationOptions.RunContinuationsAsynchronously));
            try
            {
                await waiter.Task.WaitAsync(TimeSpan.FromMilliseconds(this.maxWaitingTimeMs));
            }
            finally
            {
                // The purge runs after both success and timeout, so every wait also sweeps stale
                // entries belonging to other transactions.
                ClearListOfOrdersThatNeedUpdate();
            }
        }

        /// <summary>
        /// A new Id is simply added. On a duplicate, a synthetic result whose IdSource is pending
        /// replaces the entry under IdSource, but only if that entry still holds the value just
        /// read. Otherwise the entry under its own Id is overwritten, so the newest result wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOrderNeedsUpdate([NotNull] ITransactionResultBase transactionResultBase)
        {
            if (!this.transactionsNeedsUpdateById.TryAdd(transactionResultBase.Id, transactionResultBase))
            {
                if (transactionResultBase is ISyntheticTransactionResult syntheticTransactionResult && this.transactionsNeedsUpdateById.TryGetValue(syntheticTransactionResult.IdSource, out var oldIdTransactionResultBase))
                {
                    this.transactionsNeedsUpdateById.TryUpdate(syntheticTransactionResult.IdSource, transactionResultBase, oldIdTransactionResultBase);
                }
                else
                {
                    this.transactionsNeedsUpdateById.AddOrUpdate(transactionResultBase.Id, transactionResultBase, (s, t) => transactionResultBase);
                }
            }
        }

        /// <summary>
        /// TryAdd succeeding means nobody was waiting yet, so a fresh source is left for a later
        /// waiter. If a source already existed, a pending result is moved out of the pending
        /// dictionary into that source. With no pending result, cleanup is scheduled for when the
        /// source completes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("Major Code Smell", "S2357:Fields should be private", Justification = "needs refactoring")]
        [SuppressMessage("Major Code Smell", "S1104:Fields should not have public accessibility",
            Justification = "<Pending>")]
        protected override void DraleliaUpdateEnqueued([NotNull] string id)
        {
            if (!this.tasksWaitingForDraleliaUpdate.TryAdd(id,
                new TaskCompletionSource<ITransactionResultBase>(TaskCreationOptions.RunContinuationsAsynchronously)))
            {
                if (this.transactionsNeedsUpdateById.TryRemove(id, out var transactionResultBase))
                {
                    // The source can be missing here if a purge or continuation removed it after
                    // the TryAdd failed.
                    if (this.tasksWaitingForDraleliaUpdate.TryGetValue(id, out var taskCompletionSource))
                    {
                        // An already-completed source is replaced by one holding the newer result.
                        if (taskCompletionSource == null || taskCompletionSource.TrySetResult(transactionResultBase))
                        {
                            return;
                        }

                        var completedTaskCompletionSource = new TaskCompletionSource<ITransactionResultBase>(TaskCreationOptions.RunContinuationsAsynchronously);
                        completedTaskCompletionSource.SetResult(transactionResultBase);
                        // TryUpdate swaps only if the entry still holds the old source; otherwise
                        // the concurrent change is kept.
                        this.tasksWaitingForDraleliaUpdate.TryUpdate(id, completedTaskCompletionSource, taskCompletionSource);

                        return;
                    }

                    // With no source left, an already-completed one is added so a later
                    // WaitForOrderUpdate returns the result at once.
                    taskCompletionSource = new TaskCompletionSource<ITransactionResultBase>(TaskCreationOptions.RunContinuationsAsynchronously);
                    taskCompletionSource.SetResult(transactionResultBase);
                    this.tasksWaitingForDraleliaUpdate.TryAdd(id, taskCompletionSource);

                    return;
                }

                // ContinueWith fires on any completion, whether result, fault or cancellation, and
                // then drops both entries for the id.
                this.tasksWaitingForDraleliaUpdate.TryGetValue(id, out var newTaskCompletionSource);
                _ = newTaskCompletionSource?.Task.ContinueWith(tt =>
                {
                    this.tasksWaitingForDraleliaUpdate.TryRemove(id, out _);

                    this.transactionsNeedsUpdateById.TryRemove(id, out _);
                }, TaskContinuationOptions.RunContinuationsAsynchronously);
            }
        }

        /// <summary>
        /// Drops entries aged over maxWaitingTimeMs and faults their waiters. The absolute value
        /// also drops entries stamped more than the limit in the future. Example: an entry created
        /// 6 s ago is removed, while one created 4 s ago stays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("Major Code Smell", "S2234:Parameters should be passed in the correct order",
            Justification = "<Pending>")]
        protected void ClearListOfOrdersThatNeedUpdate()
        {
            // An empty pending dictionary makes this a no-op.
            if (!Enumerable.Any(this.transactionsNeedsUpdateById))
            {
                return;
            }

            var idsForDeletion = this.transactionsNeedsUpdateById.Values
                .Where(transaction => Math.Abs((DateTimeOffset.Now - transaction.Created).TotalMilliseconds) >
                                      this.maxWaitingTimeMs);

            // The stale entries are copied to a list first, then removed from both dictionaries.
            Enumerable.ToList(idsForDeletion).ForEach(transaction =>
            {
                this.transactionsNeedsUpdateById.TryRemove(transaction.Id, out _);
                this.tasksWaitingForDraleliaUpdate.TryRemove(transaction.Id,
                    out var cancelOrderTaskCompletionSource);
                // TrySetException leaves an already-completed source as it is; a pending waiter
                // faults with this exception.
                cancelOrderTaskCompletionSource?.TrySetException(new Exception("no update recieved from dralelia"));
            });
        }

        /// <summary>
        /// Releases waiters under the transaction's own Id when it is non-empty and, for synthetic
        /// results, under IdSource as well, so a waiter keyed by either id is released.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("Major Code Smell", "S2325:Methods and properties that don't access instance data should be static", Justification = "instances referenceable by IoC container")]
        protected void SetOrdersAsUpdated([NotNull] ITransactionResultBase transaction)
        {
            if (!string.IsNullOrEmpty(transaction.Id))
            {
                this.SetOrderAsUpdated(transaction.Id);
            }

            if (transaction is ISyntheticTransactionResult syntheticTransactionResult)
            {
                this.SetOrderAsUpdated(syntheticTransactionResult.IdSource);
            }
        }

        /// <summary>
        /// With no source for the id, nothing happens. With a pending result, the source is
        /// completed with it, the entry is removed and the sources may be reset. In every case the
        /// source is removed once its task completes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("Major Code Smell", "S2234:Parameters should be passed in the correct order", Justification = "<Pending>")]
        [SuppressMessage("Major Code Smell", "S2357:Fields should be private", Justification = "need refactoring")]
        [SuppressMessage("Major Code Smell", "S1104:Fields should not have public accessibility", Justification = "<Pending>")]
        [SuppressMessage("Miscellaneous", "CA1062:Validate arguments of public methods", Justification = "ok")]
        protected override void SetOrderAsUpdated(string orderId)
        {
            if (!this.tasksWaitingForDraleliaUpdate.TryGetValue(orderId, out var taskCompletionSource))
            {
                return;
            }

            if (this.transactionsNeedsUpdateById.TryGetValue(orderId,
                out var transactionResultBase))
            {
                // TrySetResult does nothing if the source was already completed or faulted.
                taskCompletionSource.TrySetResult(transactionResultBase);
                this.transactionsNeedsUpdateById.TryRemove(orderId, out var _);
                this.ReplaceWaitingTaskForOrderThatNeedsUpdateIfNeeded(orderId);
            }

            _ = taskCompletionSource.Task.ContinueWith(tt => this.tasksWaitingForDraleliaUpdate.TryRemove(orderId, out _), TaskContinuationOptions.RunContinuationsAsynchronously);
        }

        /// <summary>
        /// Once every stored source has completed, the whole source dictionary is cleared; an empty
        /// dictionary also passes the All check. Later waiters for cleared ids create fresh sources
        /// through GetOrAdd.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("Miscellaneous", "CA2213", Justification = "<Pending>")]
        private void ReplaceWaitingTaskForOrderThatNeedsUpdateIfNeeded(string orderId)
        {
            // Writes a Trace line only when no logger was set.
            Trace.WriteLineIf((SafeTasksOperationsBlockUntilUpdateCompletedLogger == null), "this.logger is null");
            SafeTasksOperationsBlockUntilUpdateCompletedLogger?.LogTrace($"{nameof(ReplaceWaitingTaskForOrderThatNeedsUpdateIfNeeded)} called");

            if (this.tasksWaitingForDraleliaUpdate.Values.All(tcs => (tcs.Task.IsCompleted && tcs.Task.Status != TaskStatus.Created) || tcs.Task == null))
                {
                    Trace.WriteLine(($"{nameof(ReplaceWaitingTaskForOrderThatNeedsUpdateIfNeeded)}" + $".this.tasksWaitingForDraleliaUpdate.Values.All(tcs => tcs.Task.IsCompleted"
                                     + $" && tcs.Task.Status != TaskStatus.Created" + $" || tcs.Task == null)"));

                    SafeTasksOperationsBlockUntilUpdateCompletedLogger?.LogTrace($"{nameof(ReplaceWaitingTaskForOrderThatNeedsUpdateIfNeeded)} called");

                    this.tasksWaitingForDraleliaUpdate.Clear();
                    SafeTasksOperationsBlockUntilUpdateCompletedLogger?.LogTrace($"{nameof(ReplaceWaitingTaskForOrderThatNeedsUpdateIfNeeded)} called");

                    // If the id is pending again, a fresh source is added so its next update has
                    // something to complete.
                    if (this.transactionsNeedsUpdateById.TryGetValue(orderId, out var update))
                    {
                        this.tasksWaitingForDraleliaUpdate.TryAdd(orderId, new TaskCompletionSource<ITransactionResultBase>(TaskCreationOptions.RunContinuationsAsynchronously));
                    }
                }
            }
        }
}
