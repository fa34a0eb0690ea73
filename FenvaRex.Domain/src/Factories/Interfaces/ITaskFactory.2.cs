namespace FenvaRex.Domain.Factories.Interfaces;

/// <summary>
/// Abstraction over task creation and delays, so timing-dependent code can run without real threads
/// or waits.
/// </summary>
public interface ITaskFactory
{
    /// <summary>
    /// Creates and runs a task.
    /// </summary>
    Task CreateAndRun(Action action);

    /// <summary>
    /// Creates and runs a task with cancellation token.
    /// </summary>
    Task CreateAndRun(Action action, CancellationToken cancellationToken);

    /// <summary>
    /// Creates and runs a task.
    /// </summary>
    Task CreateAndRun(Func<Task> function);

    /// <summary>
    /// Creates and runs a task with cancellation token.
    /// </summary>
    Task CreateAndRun(Func<Task> function, CancellationToken cancellationToken);

    /// <summary>
    /// Creates and runs a task.
    /// </summary>
    Task<TResult> CreateAndRun<TResult>(Func<Task<TResult>> function);

    /// <summary>
    /// Creates and runs a task with cancellation token.
    /// </summary>
    Task<TResult> CreateAndRun<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken);

    /// <summary>
    /// Static helper that creates a task that completes after a specified time interval.
    /// </summary>
    Task Delay(TimeSpan delay);

    /// <summary>
    /// Static helper that creates a task that completes after a specified time interval. Will cancel the task after the cancellation token has been triggered.
    /// </summary>
    Task Delay(TimeSpan delay, CancellationToken cancellationToken);

    /// <summary>
    /// Static helper that creates a task that completes after a specified time interval.
    /// </summary>
    Task Delay(int millisecondsDelay);

    /// <summary>
    /// Static helper that creates a task that completes after a specified time interval. Will cancel the task after the cancellation token has been triggered.
    /// </summary>
    Task Delay(int millisecondsDelay, CancellationToken cancellationToken);
}
