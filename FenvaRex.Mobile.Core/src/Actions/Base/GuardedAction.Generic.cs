/*
 * Runs a parameterized action through ExecuteGuarded. A busy flag drops overlapping calls unless
 * AllowConcurrentExecutions is true. The subclass's Execute then runs either on the caller's
 * context or on a thread-pool task, with start and end notifications around it when
 * ShouldNotifyAboutLongOperation is set. The whole run goes through ExceptionGuard.Guard, and the
 * busy flag is cleared in a finally inside the guarded delegate.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    public abstract partial class GuardedAction<TParameter> : ActionBase, IGuardedAction<TParameter>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task Execute(TParameter parameter, CancellationToken cancellationToken = default);

        protected virtual bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        protected virtual bool AllowConcurrentExecutions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void StartStopwatch() =>
            _stopwatch = Stopwatch.StartNew();

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        private void StopStopwatch() =>
            _stopwatch.Stop();

        private Stopwatch _stopwatch;

        private bool _isExecuting;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task ExecuteGuarded(TParameter parameter, CancellationToken cancellationToken = default)
        {
            // A call made while another is still running returns a completed task at once and
            // never reaches Execute, unless AllowConcurrentExecutions is overridden to true.
            if(_isExecuting && !AllowConcurrentExecutions) return;

            _isExecuting = true;

            StartStopwatch();

            // ShouldNotifyAboutLongOperation is read once at the call site and passed in, and the
            // end notification sits in finally so it is sent even when Execute throws.
            async Task notifyAboutLongExecution(bool shouldNotifyAboutLongOperation)
            {
                if (shouldNotifyAboutLongOperation)
                    NotifyActionStartIfNeeded(shouldNotifyAboutLongOperation);

                try
                {
                    if (ShouldRunOnBackgroundThread)
                    {
                        // The token given to Task.Run only keeps the task from starting once it is
                        // cancelled; Execute receives the same token to stop work already under
                        // way.
                        await Task.Run(async () =>
                        {
                            await Execute(parameter, cancellationToken);
                        }, cancellationToken);
                    }
                    else
                        await Execute(parameter, cancellationToken);
                }
                finally
                {
                    if (shouldNotifyAboutLongOperation)
                        NotifyActionEndIfNeeded(shouldNotifyAboutLongOperation);
                }
            }

            await ExceptionGuard.Guard(this, async () =>
            {
                try
                {
                    await notifyAboutLongExecution(ShouldNotifyAboutLongOperation)
                        .ConfigureAwait(false);

                    // Without PERFORMANCE_CHECK both stopwatch calls are compiled away and
                    // _stopwatch stays null, so the null-conditional below yields an empty time in
                    // the trace; when Execute throws, the stop and the trace are both skipped.
                    StopStopwatch();

                    Trace.WriteLine(GetType().Name + ": " + _stopwatch?.ElapsedMilliseconds + "ms");
                }
                finally
                {
                    // Cleared in finally so that a throwing Execute does not leave the action
                    // marked busy, which would make every later call return early.
                    _isExecuting = false;
                }
                
            }).ConfigureAwait(false);
        }
    }
}
