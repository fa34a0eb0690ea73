/*
 * Declares how callers hand an asynchronous action to a retry service. The overloads that return
 * the action's result take HTTP status codes to retry on, and the overload that returns nothing
 * takes a retry count and an optional delay.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using FenvaRex.Mobile.Core.Constants;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ITryAgainService
    {
        Task<TResult> Try<TResult>(
            Func<Task<TResult>> actionToExecute,
            string tryAgainMessage,
            params CiHttpStatusCode[] codesToTryAgain);

        Task<TResult> TryForeverSilently<TResult>(
            Func<Task<TResult>> actionToExecute,
            CiHttpStatusCode[] codesToTryAgain = null,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// This overload adds a delay between calls. The codes default to null and the token
        /// defaults to none.
        /// </summary>
        Task<TResult> TryForeverSilently<TResult>(
            Func<Task<TResult>> actionToExecute,
            TimeSpan delayBetweenCalls,
            CiHttpStatusCode[] codesToTryAgain = null,
            CancellationToken cancellationToken = default);

        Task Try(
            Func<Task> actionToExecute,
            int retryCount,
            TimeSpan? delayBetweenCalls = null);

        Task CancelAll();
    }
}
