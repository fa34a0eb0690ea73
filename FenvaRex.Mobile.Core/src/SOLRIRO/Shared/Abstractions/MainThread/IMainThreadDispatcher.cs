/*
 * Runs work on the main thread and returns a Task for the caller to await; the overloads take a
 * plain Action, an async Func, or an async Func that yields a T.
 */
using System;
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.MainThread
{
    public interface IMainThreadDispatcher
    {
        Task InvokeOnMainThreadAsync(Action action);
        Task InvokeOnMainThreadAsync(Func<Task> funcTask);
        Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask);
    }
}
