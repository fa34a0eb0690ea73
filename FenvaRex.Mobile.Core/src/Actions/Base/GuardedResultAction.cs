/*
 * Runs a result-returning action through ExecuteGuarded. The subclass's Execute runs inline or on
 * a thread-pool task, with start and end notifications around it when
 * ShouldNotifyAboutLongOperation is set. The whole run goes through ExceptionGuard.Guard, with
 * OnException passed as its handler. There is no busy flag, so overlapping calls each run Execute.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    public abstract class GuardedResultAction<TResult> : ActionBase, IGuardedResultAction<TResult>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task<TResult> Execute(CancellationToken cancellationToken = default);

        protected virtual bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        protected virtual Func<Task<TResult>> OnException
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<TResult> ExecuteGuarded(CancellationToken cancellationToken = default)
        {
            // Captured by the local function below; if Execute throws before assigning, it keeps
            // this default.
            TResult result = default;

            async Task notifyAboutLongExecution(bool shouldNotifyAboutLongOperation)
            {
                if (shouldNotifyAboutLongOperation)
                    NotifyActionStartIfNeeded(shouldNotifyAboutLongOperation);

                try
                {
                    if(ShouldRunOnBackgroundThread)
                    {
                        await Task.Run(async () =>
                        {
                            // Assigned inside the thread-pool lambda, and read only after
                            // Task.Run's task has been awaited.
                            result = await Execute(cancellationToken);
                        }, cancellationToken);
                    }
                    else
                        result = await Execute(cancellationToken);
                }
                finally
                {
                    if (shouldNotifyAboutLongOperation)
                        NotifyActionEndIfNeeded(shouldNotifyAboutLongOperation);
                }
            }

            // OnException is null unless an override supplies the handler that ExceptionGuard
            // receives.
            await ExceptionGuard.Guard(this, async () =>
            {
                await notifyAboutLongExecution(ShouldNotifyAboutLongOperation)
                    .ConfigureAwait(false);

            }, onException: OnException)
            .ConfigureAwait(false);

            // Either the value Execute produced or default when it produced none.
            return result;
        }
    }
}
