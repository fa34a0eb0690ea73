/*
 * Coalesces bursts of Throttle calls into delayed runs of one async function. Each call sets a
 * pending flag and enters a loop that only one caller owns at a time, guarded by _lock and
 * _isRunning. Callers that find the loop already running return at once, before the function runs.
 * The owning loop waits _waitBetweenCalls through the task factory, clears the pending flag and
 * runs the function. It repeats while a later call has set the flag again, and Cancel ends the
 * current wait, which stops the loop without a run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Common {
    public class FunctionThrottler {
        private readonly ITaskFactory _taskFactory;

        private readonly Func<Task> _function;

        private readonly TimeSpan _waitBetweenCalls;

        private readonly object _lock = new object();

        private bool _isRunning;

        private bool _scheduleNextRun;

        private CancellationTokenSource _cancellationTokenSource;

        public FunctionThrottler(ITaskFactory taskFactory, Func<Task> function, TimeSpan waitBetweenCalls) {
            _taskFactory = taskFactory;
            _function = function;
            _waitBetweenCalls = waitBetweenCalls;
        }

        public async Task Throttle() {
            // Setting the flag before entering the loop means a call made while the function runs
            // causes one more delayed run.
            _scheduleNextRun = true;
            await ProcessingLoop();
        }

        public void Cancel() {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = null;
        }

        private async Task ProcessingLoop() {
            lock(_lock) {
                if(_isRunning) {
                    return;
                }

                _isRunning = true;
            }

            while(_scheduleNextRun) {
                try {
                    // A fresh source for each pass; the local copy keeps the check below on this
                    // pass's token even after Cancel sets the field to null.
                    var cancellationTokenSource = _cancellationTokenSource = new CancellationTokenSource();
                    await _taskFactory.Delay(_waitBetweenCalls, cancellationTokenSource.Token);
                    if(cancellationTokenSource.IsCancellationRequested) {
                        Stop();
                        return;
                    }

                    // Cleared before invoking, so Throttle calls that arrive while the function
                    // runs cause another pass.
                    _scheduleNextRun = false;
                    await _function.Invoke();
                }
                catch(OperationCanceledException) {
                    Stop();
                    return;
                }
                catch {
                    _isRunning = false;
                    throw;
                }
                finally {
                    _cancellationTokenSource = null;
                }
            }

            _isRunning = false;
        }

        private void Stop() {
            _scheduleNextRun = false;
            _isRunning = false;
        }
    }
}
