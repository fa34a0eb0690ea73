/*
 * Wraps an asynchronous initialization step so others can await its outcome through
 * TaskCompletionSource, before or after the step runs.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Common
{
    public class InitializationAction<T> : IInitializationAction
    {
        readonly Func<Task<T>> _action;

        public InitializationAction(Func<Task<T>> action)
        {
            _action = action;
            TaskCompletionSource = new TaskCompletionSource<T>();
        }

        public TaskCompletionSource<T> TaskCompletionSource { get; }

        /// <summary>
        /// Completes the source with the action's result, or faults it with the exception thrown.
        /// Call it only once: on a second call SetResult and then SetException both throw, and the
        /// returned task faults.
        /// </summary>
        public async Task PerformAndSetResult()
        {
            try
            {
                TaskCompletionSource.SetResult(await _action());
            }
            catch (Exception exception)
            {
                TaskCompletionSource.SetException(exception);
            }
        }
    }
}
