/*
 * Holds a function, a task factory and a wait interval, plus a lock, two flags and a cancellation
 * source for the pending wait. Cancel cancels and then disposes that source without taking the
 * lock. Stop does the same inside the lock and also clears the running flag.
 */
namespace FenvaRex.Domain.Adapter.Common
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using FenvaRex.Domain.Adapter.Factories.Interfaces;
    using FenvaRex.Domain.Factories.Interfaces;

    /// <summary>
    /// Guarantees function is respected as a block, and also waiting between calls.
    /// </summary>
    public class FunctionThrottler
    {
        private readonly ITaskFactory _taskFactory;
        private readonly Func<Task> _function;
        private readonly TimeSpan _waitBetweenCalls;

        /// <summary>
        /// Stop holds this lock while it clears the running flag and cancels the source.
        /// </summary>
        private readonly object _lock;
        private bool _isRunning;
        private bool _scheduleNextRun;
        private CancellationTokenSource _cancellationTokenSource;

        public FunctionThrottler(ITaskFactory taskFactory, Func<Task> function, TimeSpan waitBetweenCalls)
        {
            _taskFactory = taskFactory;
            _function = function;
            _waitBetweenCalls = waitBetweenCalls;

            _lock = new object();
        }

        /// <summary>
        /// Cancels the pending wait between calls.
        /// </summary>
        public void Cancel()
        {
            // The null-conditional calls do nothing when no source exists. Cancelling before
            // disposing signals any token holders first, since disposing alone does not.
            _cancellationTokenSource?.TryCancel();
            _cancellationTokenSource?.TryDispose();
        }

        private void Stop()
        {
            lock (_lock)
            {
                _cancellationTokenSource?.TryCancel();
                _cancellationTokenSource?.TryDispose();

                _isRunning = false;
            }
        }
    }
}
