/*
 * Serializes an operator's lifecycle and work behind a one-slot semaphore. Initialize, Clear and
 * Refresh run their steps in order through ExecuteSafeWithoutCancellation, which waits for the
 * lock without a token. Subclass work goes through ExecuteSafe, which first awaits a
 * TaskCompletionSource that completes when initialization succeeds, then takes the lock with the
 * current token. Clear and Refresh cancel that token first, so queued ExecuteSafe calls give up.
 * Exceptions thrown by steps are logged, not rethrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Extensions.SemaphoreSlimExtensions;
using NLog;
using SOLRIRO.FenvaRex.Common.Exceptions;
using FenvaRex.Domain.Pools.Interfaces;

namespace SOLRIRO.Shared.Abstractions.Pools.Abstractions;

public abstract class TasksSafeOperator : ITasksSafeOperator
{
  private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

  protected readonly SemaphoreSlim SemaphoreSlim = new(1, 1);

  /// <summary>
  /// SetAsNotInitialized replaces this source, so waiters arriving after Clear wait for the next
  /// Initialize.
  /// </summary>
  private TaskCompletionSource<bool> _initializationTaskCompletionSource = new();

  protected bool Initialized;

  protected CancellationTokenSource? CancellationTokenSource;

  protected abstract Task InitializeSafe();

  protected abstract Task ClearSafe();

  protected abstract Task RefreshSafe();

  /// <summary>
  /// Before the first SetUpCancellationTokenSource this is CancellationToken.None, which is never
  /// cancelled.
  /// </summary>
  protected CancellationToken CancellationToken => CancellationTokenSource?.Token ?? CancellationToken.None;

  public async Task Initialize()
  {
    // If already initialized, the assert throws, the exception is logged, and the later steps
    // never run.
    await ExecuteSafeWithoutWaitForInitialization(
      AssertNotInitialized,
      SetUpCancellationTokenSource,
      InitializeSafe,
      SetAsInitialized);
  }

  public async Task Clear()
  {
    // Cancelling also fires the callback that cancels the initialization source, so pending
    // waiters fail instead of hanging.
    CancellationTokenSource?.Cancel();
    await ExecuteSafeWithoutCancellation(
      ClearSafe,
      SetAsNotInitialized);
  }

  public async Task Refresh()
  {
    // Refresh before Initialize does nothing.
    if (!Initialized) return;

    CancellationTokenSource?.Cancel();
    // The new token source is created before RefreshSafe runs, so work queued afterwards uses the
    // new token.
    await ExecuteSafeWithoutCancellation(
      SetUpCancellationTokenSource,
      RefreshSafe);
  }

  protected async Task ExecuteSafe(params Func<Task>[] tasks)
  {
    // If the initialization source was cancelled, this await throws outside any try, so the
    // exception reaches the caller.
    await WaitForInitialization();
    
    await ExecuteSafeInner(tasks);
  }

  protected async Task<TResult?> ExecuteSafe<TResult>(Func<Task<TResult?>> task)
  {
    await WaitForInitialization();

    var lockTaken = false;
    try
    {
      await SemaphoreSlim.WaitAsync(CancellationToken);
      lockTaken = true;

      var result = await task();

      return result;
    }
    catch (Exception ex)
    {
      var message = ex.Message;
      AnotarLogger.DebugException($"Method: 'Task ExecuteSafe(Func`1[])'. Line: ~61. {message}", ex);

      // A failure, including a cancelled lock wait, yields null or the type's default value.
      return default;
    }
    finally
    {
      // lockTaken stops a cancelled wait from releasing a slot it never took.
      if (lockTaken) SemaphoreSlim.TryRelease();
    }
  }

  protected async Task<TResult?> ExecuteSafe<TResult>(Func<TResult?> func)
  {
    return await ExecuteSafe(() => Task.FromResult(func()));
  }

  protected Task WaitForInitialization()
  {
    return _initializationTaskCompletionSource.Task;
  }

  private Task AssertNotInitialized()
  {
    if (Initialized)
      throw CiException<InvalidOperationException>
        .WithMessage($"{GetType().Name} has already been initialized");

    return Task.CompletedTask;
  }

  private Task SetAsNotInitialized()
  {
    _initializationTaskCompletionSource?.TrySetCanceled();
    _initializationTaskCompletionSource = new TaskCompletionSource<bool>();

    Initialized = false;

    return Task.CompletedTask;
  }

  private Task SetAsInitialized()
  {
    // If cancellation came while InitializeSafe ran, the operator stays uninitialized.
    if (CancellationToken.IsCancellationRequested) return Task.CompletedTask;

    Initialized = true;

    _initializationTaskCompletionSource.TrySetResult(true);

    return Task.CompletedTask;
  }

  protected Task SetUpCancellationTokenSource()
  {
    CancellationTokenSource?.Dispose();
    CancellationTokenSource = new CancellationTokenSource();
    // The callback reads the field when it fires, so it cancels whichever initialization source is
    // current then.
    CancellationTokenSource.Token.Register(() =>
    {
      _initializationTaskCompletionSource?.TrySetCanceled();
    });
    
    return Task.CompletedTask;
  }

  private async Task ExecuteSafeWithoutWaitForInitialization(params Func<Task>[] tasks)
  {
    await ExecuteSafeWithoutCancellation(tasks);
  }

  private async Task ExecuteSafeInner(params Func<Task>[] tasks)
  {
    var lockTaken = false;
    try
    {
      // Once cancellation is requested, the remaining steps are skipped without any error.
      if (CancellationToken.IsCancellationRequested) return;

      await SemaphoreSlim.WaitAsync(CancellationToken);
      lockTaken = true;

      foreach (var task in tasks)
      {
        await task();
        if (CancellationToken.IsCancellationRequested) return;
      }
    }
    catch (Exception ex)
    {
      var message = ex.Message;
      AnotarLogger.DebugException($"Method: 'Task ExecuteSafeInner(Func`1[])'. Line: ~156. {message}", ex);
    }
    finally
    {
      if (lockTaken) SemaphoreSlim.TryRelease();
    }
  }

  protected async Task ExecuteSafeWithoutCancellation(params Func<Task>[] tasks)
  {
    try
    {
      // No token is passed here, so Clear and Refresh are not stopped by the token they just
      // cancelled.
      await SemaphoreSlim.WaitAsync();

      foreach (var task in tasks)
      {
        await task();
      }
    }
    catch (Exception ex)
    {
      var message = ex.Message;
      AnotarLogger.DebugException($"Method: 'Task ExecuteSafeWithoutCancellation(Func`1[])'. Line: ~176. {message}", ex);
    }
    finally
    {
      SemaphoreSlim.TryRelease();
    }
  }
}
