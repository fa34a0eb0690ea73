/*
 * Runs a subclass's Execute through the injected exception guard, with busy notifications around
 * it and a flag that drops overlapping calls. ExceptionGuard must be injected before
 * ExecuteGuarded runs, since it is called without a null check. Execute runs on a thread-pool
 * thread when ShouldRunOnBackgroundThread is true, and on the calling context otherwise. The
 * stopwatch helpers exist only in builds that define PERFORMANCE_CHECK.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Actions.Base
{
	public abstract partial class GuardedAction : ActionBase, IGuardedAction
	{
		private Stopwatch _stopwatch;
		private bool _isExecuting;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GuardedAction()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Task Execute(CancellationToken cancellationToken = default);

		protected virtual bool ShouldRunOnBackgroundThread { [MethodImpl(MethodImplOptions.NoInlining)] get => false; }

		protected virtual bool AllowConcurrentExecutions { [MethodImpl(MethodImplOptions.NoInlining)] get => false; }

		/// <summary>
		/// Runs Execute under the exception guard, skipping the call while a run is in progress.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public async Task ExecuteGuarded(CancellationToken cancellationToken = default)
		{
			// A second call made while a run is in progress returns at once without running
			// Execute, unless AllowConcurrentExecutions is overridden to return true.
			if (_isExecuting && !AllowConcurrentExecutions) return;

			_isExecuting = true;
			StartStopwatch();

			await ExceptionGuard.Guard(this, async () =>
			{
				try
				{
					NotifyActionStartIfNeeded(ShouldNotifyAboutLongOperation);
					if (ShouldRunOnBackgroundThread)
						await Task.Run(() => Execute(cancellationToken), cancellationToken);
					else
						await Execute(cancellationToken);
					// Reached only when Execute completes without throwing, so a failed run leaves
					// the stopwatch running.
					StopStopwatch();
				}
				finally
				{
					// The finally block sends the end notification and clears the flag even when
					// Execute throws or is cancelled, so later calls are not blocked; the
					// exception still reaches the guard.
					NotifyActionEndIfNeeded(ShouldNotifyAboutLongOperation);
					// When concurrent runs are allowed, the first run to finish clears the flag
					// while others may still be running.
					_isExecuting = false;
				}
			}).ConfigureAwait(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Conditional("PERFORMANCE_CHECK")]
		private void StartStopwatch()
		{
			_stopwatch = Stopwatch.StartNew();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Conditional("PERFORMANCE_CHECK")]
		private void StopStopwatch()
		{
			_stopwatch.Stop();
		}
	}
}
