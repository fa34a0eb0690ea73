using System;
using System.Net;
using System.Threading.Tasks;
using System.Threading;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Retries a call when it fails with one of the given HTTP status codes; other failures are
    /// passed on to the caller.
    /// </summary>
    public interface ITryAgainService
    {
        Task<TResult> Try<TResult>(
            Func<Task<TResult>> actionToExecute,
            string tryAgainMessage,
            params HttpStatusCode[] codesToTryAgain);
        /// <summary>
        /// Repeats without asking the user until the call succeeds or the token is cancelled; null
        /// codes leave the choice to the implementation.
        /// </summary>
        Task<TResult> TryForeverSilently<TResult>(
            Func<Task<TResult>> actionToExecute,
            HttpStatusCode[] codesToTryAgain = null,
            CancellationToken cancellationToken = default);
        Task<TResult> TryForeverSilently<TResult>(
            Func<Task<TResult>> actionToExecute,
            TimeSpan delayBetweenCalls,
            HttpStatusCode[] codesToTryAgain = null,
            CancellationToken cancellationToken = default);
        Task Try(
            Func<Task> actionToExecute,
            int retryCount,
            TimeSpan? delayBetweenCalls = null);
        Task<TResult> ExecuteWithRetryAsync<TResult>(
            Func<CancellationToken, Task<TResult>> actionToExecute,
            bool tryForever = true,
            CancellationToken cancellationToken = default);
        /// <summary>
        /// Stops all retry loops in progress, including the endless ones.
        /// </summary>
        Task CancelAll();

        /// <summary>
        /// Runs the step, and again after the delay while shouldTryAgain (given the number of the next
        /// attempt) says so; a failed step counts as an attempt. The last step's result, or default.
        /// </summary>
        Task<TResult> TryWithDefaultDelayWhileAsync<TResult>(
            Func<Task<TResult>> actionToExecute,
            TimeSpan delayBetweenCalls,
            Func<int, bool> shouldTryAgain);
    }
}
