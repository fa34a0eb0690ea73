/*
 * Base for components that initialize, clear and refresh themselves asynchronously. Subclasses
 * share a one-slot semaphore, a cancellation source and an initialization completion source, and
 * they supply the actual work through the abstract Safe methods. The generic variant adds a
 * pending transaction type: starting a refresh returns a pending transaction, and the commit
 * method takes one.
 */
using Anotar.NLog;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces.Base;
using FenvaRex.Domain.Pools.Interfaces;
using Polly;
using Polly.Retry;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Adapter.Pools.Abstractions
{
	public abstract class TasksSafeOperator : ITasksSafeOperator
	{
		private const int MinimumRetryDelay = 4;

		private const int MaximumRetryDelay = 10;

		protected readonly SemaphoreSlim SemaphoreSlim;

		private CancellationTokenSource _cancellationTokenSource;

		private TaskCompletionSource<bool> _initializationTaskCompletionSource;

		protected bool Initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Task InitializeSafe();

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Task ClearSafe();

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Task RefreshSafe();

		protected CancellationToken CancellationToken
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                // The token comes from the source created in the constructor, so it is cancelled
                // only when that source is.
                return _cancellationTokenSource.Token;
            }
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TasksSafeOperator()
		{
			// An initial and maximum count of 1 lets only one caller hold the semaphore at a time.
			SemaphoreSlim = new SemaphoreSlim(1, 1);
			// RunContinuationsAsynchronously makes code awaiting initialization resume off the
			// thread that completes it, instead of running inline inside that call.
			_initializationTaskCompletionSource = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			_cancellationTokenSource = new CancellationTokenSource();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnRetry(Exception exception, TimeSpan delay)
		{
			// Only the delay, in seconds, reaches the log; the exception passed in is not logged.
			LogTo.Error("Failed initializing the plugin. Retrying in {delay} seconds", delay.TotalSeconds);
		}
	}
	public abstract class TasksSafeOperator<TPendingTransaction> : TasksSafeOperator, IRefreshTransactionHandler where TPendingTransaction : class, IPendingTransaction
	{
		/// <summary>
		/// Limited to reference types that implement IPendingTransaction, so it is null until one
		/// is assigned.
		/// </summary>
		private TPendingTransaction _pendingTransaction;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Task<TPendingTransaction> StartRefreshTransactionSafe();

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TasksSafeOperator()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Task CommitRefreshTransactionSafe(TPendingTransaction pendingTransaction);
	}
}
