/*
 * Implements ITaskFactory as stateless pass-throughs to the static Task.Run and Task.Delay
 * methods.
 */
using FenvaRex.Domain.Factories.Interfaces;

namespace SOLRIRO.Shared.Abstractions.Factories;

public class TaskFactory : ITaskFactory
{
    public Task CreateAndRun(Action action)
    {
        return Task.Run(action);
    }

    public Task CreateAndRun(Action action, CancellationToken cancellationToken)
    {
        // The token only prevents a start that has not yet happened; a running action must check
        // cancellation itself.
        return Task.Run(action, cancellationToken);
    }

    public Task CreateAndRun(Func<Task> function)
    {
        // Task.Run unwraps the inner task, so this completes when the async function finishes, not
        // when it starts.
        return Task.Run(function);
    }

    public Task CreateAndRun(Func<Task> function, CancellationToken cancellationToken)
    {
        return Task.Run(function, cancellationToken);
    }

    public Task<TResult> CreateAndRun<TResult>(Func<Task<TResult>> function)
    {
        return Task.Run(function);
    }

    public Task<TResult> CreateAndRun<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken)
    {
        return Task.Run(function, cancellationToken);
    }

    public Task Delay(TimeSpan delay)
    {
        return Task.Delay(delay);
    }

    public Task Delay(TimeSpan delay, CancellationToken cancellationToken)
    {
        return Task.Delay(delay, cancellationToken);
    }

    public Task Delay(int millisecondsDelay)
    {
        // A negative delay other than -1 throws ArgumentOutOfRangeException, and -1 waits
        // indefinitely.
        return Task.Delay(millisecondsDelay);
    }

    public Task Delay(int millisecondsDelay, CancellationToken cancellationToken)
    {
        return Task.Delay(millisecondsDelay, cancellationToken);
    }
}
