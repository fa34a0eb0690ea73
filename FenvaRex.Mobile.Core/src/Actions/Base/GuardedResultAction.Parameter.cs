/*
 * Runs a result action's Execute for one parameter inside ExceptionGuard.Guard and returns
 * whatever the guard returns. A local function wraps Execute: it shows the progress indicator when
 * ShouldNotifyAboutLongOperation is true, runs Execute on a thread-pool thread when
 * ShouldRunOnBackgroundThread is true and on the calling context otherwise, and hides the
 * indicator in its finally block. HandleException is handed to the guard as its onException
 * handler. Unlike the actions without a result, no flag skips a call made while another run is in
 * progress, so each call runs Execute.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    /// <summary>
    /// Parameterised result action; the guard's return value, which may come from HandleException,
    /// is passed through as is.
    /// </summary>
    public abstract partial class GuardedResultAction<TParameter, TResult> : ActionBase, IGuardedResultAction<TParameter, TResult>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task<TResult> Execute(TParameter parameter, CancellationToken cancellationToken = default);

        protected virtual bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Null unless a subclass overrides it; it is read once per ExecuteGuarded call, when the
        /// guard is invoked, before Execute starts.
        /// </summary>
        protected virtual Func<Task<TResult>> HandleException
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<TResult> ExecuteGuarded(TParameter parameter, CancellationToken cancellationToken = default)
        {
            // The flag comes in as an argument read once by the caller below, so the show and hide
            // calls of one run follow the same value even if the property changes while Execute
            // runs.
            async Task<TResult> notifyAboutLongExecution(bool shouldNotifyAboutLongOperation)
            {
                if (shouldNotifyAboutLongOperation)
                    NotifyActionStartIfNeeded(shouldNotifyAboutLongOperation);

                try
                {
                    // Each branch awaits before returning, so the finally block hides the
                    // indicator only after Execute has finished.
                    return ShouldRunOnBackgroundThread 
                        ? await Task.Run(async () => await Execute(parameter, cancellationToken), cancellationToken)
                        : await Execute(parameter, cancellationToken);
                }
                finally
                {
                    if (shouldNotifyAboutLongOperation) NotifyActionEndIfNeeded(shouldNotifyAboutLongOperation);
                }
            }

            return await ExceptionGuard.Guard(this, async () =>
            {
                return await notifyAboutLongExecution(ShouldNotifyAboutLongOperation)
                    .ConfigureAwait(false);

            }, onException: HandleException)
            .ConfigureAwait(false);
        }
    }
}
