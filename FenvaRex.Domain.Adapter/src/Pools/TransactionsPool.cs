/*
 * Base pool that keeps items as lists per trading account and keeps them current from a
 * streamed-updates listener. Initialization registers the pool with the listener, initializes the
 * listener, then loads items; clearing undoes this in reverse and empties the items. Reloads go
 * through the abstract `GetItems` and `ReplaceItems`, and subscribers are told only when
 * `ReplaceItems` reports a change. Event subscription, notifications and `ExecuteAction` work are
 * all handed to one `TasksQueue` rather than run inline.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Anotar.NLog;
using SOLRIRO.Shared.Abstractions.Pools.Abstractions;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners;
using FenvaRex.Domain.Adapter.Pools.Transactions;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using Polly;
using Polly.Utilities;

using NLog;

// ReSharper disable once CheckNamespace
namespace FenvaRex.Domain.Adapter.Pools
{
	public abstract class TransactionsPool<T> : Pool<T, IPendingItemsTransaction<T>>,
		ITransactionsPool,
		ITransactionsPoolInteractor<T> where T : class
	{
		/// <summary>
		/// With `WaitAndRetryAsync(3)` an action runs at most four times, and a call that keeps
		/// failing waits 3 × 200 ms = 600 ms in delays before giving up.
		/// </summary>
		private const int TryRetryCount = 3;
		/// <summary>
		/// Null is passed to `GetItems` when every account is wanted; the override decides how to
		/// read it.
		/// </summary>
		private const IList<int> AllTradingAccountIds = null;
		private static readonly TimeSpan DefaultTryDelay = TimeSpan.FromMilliseconds(200);

		/// <summary>
		/// Important: member must be privately immutable, because in case of owning it
		/// it is hard to keep it synchronized with existing items.
		/// </summary>
		private readonly ITransactionPoolLSUpdatesListener<T> _draleliaUpdatesListener;
		/// <summary>
		/// Backing delegate for `ItemsUpdated`, changed only inside queued actions.
		/// </summary>
		private EventHandler<EventArgs> _itemsUpdated;

		/// <summary>
		/// Important: member must be privately safe, because in case of accessing it
		/// from descendants there is a risk for Race Condition creation.
		/// </summary>
		private readonly IDictionary<int, IList<T>> _items;

		private readonly TasksQueue TasksQueue = new TasksQueue();

		#region C-tor
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TransactionsPool(ITransactionPoolLSUpdatesListener<T> draleliaUpdatesListener)
		{
			if (draleliaUpdatesListener == null) throw new ArgumentNullException(nameof(draleliaUpdatesListener));

			_draleliaUpdatesListener = draleliaUpdatesListener;
			_items = new Dictionary<int, IList<T>>();
		}
		#endregion

		#region ITransactionsPool
		public event EventHandler<EventArgs> ItemsUpdated
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				TasksQueue.AddAction(delegate { _itemsUpdated += value; });
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				TasksQueue.AddAction(delegate { _itemsUpdated -= value; });
			}
		}

		/// <summary>
		/// Whether streamed updates are applied to this pool; on until a pool turns it off.
		/// </summary>
		protected bool ReactOnDraleliaUpdates { get; set; } = true;

		/// <summary>
		/// Lets interactors read the flag but not set it.
		/// </summary>
		bool ITransactionsPoolInteractor<T>.ReactOnDraleliaUpdates => ReactOnDraleliaUpdates;

		protected IDictionary<int, IList<T>> Items
		{
			get
			{
				Contract.Assume(_items != null);

				return _items;
			}
		}

		#region Implementation of ITransactionsPoolInteractor<T>

		/// <summary>
		/// Gives interactors the live dictionary itself, so their `AddItem` and `RemoveItem` calls
		/// change the pool's own state.
		/// </summary>
		IDictionary<int, IList<T>> ITransactionsPoolInteractor<T>.Items => _items;

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyAboutUpdate()
		{
			// `Volatile.Read` takes one snapshot of the handler list. The null check skips raising
			// when nobody is subscribed.
			TasksQueue.AddAction(() => Volatile.Read(ref _itemsUpdated)?.Invoke(this, new EventArgs()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void DraleliaUpdateEnqueued(string id)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void SetOrderAsUpdated(string orderId)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ITransactionsPoolInteractor<T>.AddItem(int tradingAccountId, T itemToAdd)
		{
			// An account's list is created on its first added item.
			if (!_items.ContainsKey(tradingAccountId))
				_items.Add(tradingAccountId, new List<T>());
			_items[tradingAccountId].Add(itemToAdd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ITransactionsPoolInteractor<T>.RemoveItem(int tradingAccountId, T itemToRemove)
		{
			// Removing from an account the pool does not hold is a no-op.
			if (!_items.ContainsKey(tradingAccountId))
				return;
			_items[tradingAccountId].Remove(itemToRemove);
		}

		/// <summary>
		/// These explicit members forward to the protected virtual hooks, which do nothing unless a
		/// descendant overrides them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ITransactionsPoolInteractor<T>.DraleliaUpdateEnqueued(string id)
		{
			DraleliaUpdateEnqueued(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ITransactionsPoolInteractor<T>.SetOrderAsUpdated(string id)
		{
			SetOrderAsUpdated(id);
		}

		/// <param name="notify"><see langword="true"/> if need to notify about update.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NotifyAboutUpdateIfNeeded(bool notify)
		{
			if (notify)
				NotifyAboutUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected async Task<TResult> ExecuteAction<TResult>(Func<Task<TResult>> actionToExecute)
		{
			// The whole retry loop runs as one queued function, so every attempt and its delays
			// take place inside that queue entry.
			return await TasksQueue.AddFuncAsync(async () =>
			{
				var tryDelay = DefaultTryDelay;
				var result = await Policy
					.Handle<Exception>()
					.WaitAndRetryAsync(TryRetryCount, i => tryDelay)
					.ExecuteAndCaptureAsync(actionToExecute)
					.ConfigureAwait(false);

				// Success returns the action's result. After the last failed attempt, the final
				// exception is logged as fatal and rethrown to the caller.
				if (result.Outcome != OutcomeType.Failure)
					return result.Result;

				LogTo.Fatal(result.FinalException, "This error was completely unexpected. Please check it NOW!");
				throw result.FinalException;
			}).ConfigureAwait(false);
		}

		/// <summary>
		/// Restarting is a plain refresh of all accounts.
		/// </summary>
		public Task Restart() => Refresh();

		public Task WaitForPoolInitialization() => WaitForInitialization();

		public Task ForceUpdateItems(IList<int> tradingAccountIds) =>
			ExecuteSafe(async () => NotifyAboutUpdateIfNeeded(ReplaceItems(await GetItems(tradingAccountIds))));

		protected override async Task InitializeSafe()
		{
			// The pool registers before the listener starts, then loads its items only after the
			// listener's initialization completes.
			_draleliaUpdatesListener.AddChangesListener(this);
			await _draleliaUpdatesListener.Initialize();
			await InitializeItems();
		}

		protected override async Task ClearSafe()
		{
			_draleliaUpdatesListener.RemoveChangesListener(this);
			await _draleliaUpdatesListener.Clear();
			_items.Clear();
			// Notifies even when the pool was already empty.
			NotifyAboutUpdate();
		}

		protected override async Task RefreshSafe() =>
			NotifyAboutUpdateIfNeeded(ReplaceItems(await GetItems(AllTradingAccountIds)));

		/// <summary>
		/// Fetches all accounts without touching the current items; nothing changes until
		/// `CommitRefreshTransactionSafe` applies the result.
		/// </summary>
		protected override async Task<IPendingItemsTransaction<T>> StartRefreshTransactionSafe() =>
			new PendingItemsTransaction<T>(await GetItems(AllTradingAccountIds));

		protected override Task CommitRefreshTransactionSafe(IPendingItemsTransaction<T> pendingTransaction)
		{
			// The transaction holds every current account's items: the accounts not among them (the first client account's, after a switch) go.
			_items.Clear();
			// `ReplaceItems` now compares against an empty dictionary.
			NotifyAboutUpdateIfNeeded(ReplaceItems(pendingTransaction.Items));
			return Task.CompletedTask;
		}

		/// <summary>
		/// Puts each account's new list in place of the old one; true when any list differs.
		/// </summary>
		protected bool ReplaceAccountsItems(IDictionary<int, IList<T>> newItems)
		{
			var replaced = false;
			foreach (var accountItems in newItems)
			{
				// For example, old {5:[a,b]} and new {5:[a,b], 7:[c]}: account 5 matches in order
				// under default equality, but 7 is missing, so the result is true. Accounts absent
				// from `newItems` stay as they are, and an empty `newItems` returns false.
				replaced |= !_items.TryGetValue(accountItems.Key, out var oldItems) || !oldItems.SequenceEqual(accountItems.Value);
				// The caller's list instance is stored, not a copy.
				_items[accountItems.Key] = accountItems.Value;
			}
			return replaced;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Task InitializeItems();

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Task<IDictionary<int, IList<T>>> GetItems(IList<int> tradingAccountId);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract bool ReplaceItems(IDictionary<int, IList<T>> newItems);
		#endregion
	}
}
