/*
 * Wraps async calls in retry loops with different stop rules: endless retries that ask the user
 * first, endless silent retries that CancelAll can stop, a bounded retry on API errors, a pipeline
 * from IRetryStrategyOptionsFactory, and a plain loop driven by an attempt predicate. The filtered
 * Polly variants retry any non-ApiException. They retry an ApiException only when its status code
 * is listed or the list is null or empty. Waits default to five seconds.
 */
using System;
using System.Net;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using NLog;
using Polly;
using SOLRIRO.Shared.Infrastructure.Extensions.PollyExtensions;
using SOLRIRO.Shared.Infrastructure.Helpers;
using CancellationTokenSource = System.Threading.CancellationTokenSource;
using Refit;

namespace SOLRIRO.Shared.Infrastructure.Services;

public class TryAgainService : ITryAgainService
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private readonly TimeSpan _delayBetweenCalls;
    private readonly Lazy<ICommonDialogsService> _commonDialogsService;
    private readonly IRetryStrategyOptionsFactory _retryStrategyOptionsFactory;
    /// <summary>
    /// Linked sources of the TryForeverSilently calls still running, which CancelAll cancels.
    /// </summary>
    private readonly List<CancellationTokenSource> _cancellationTokenSources = new();
    
    public TryAgainService(Lazy<ICommonDialogsService> commonDialogsService, ITimeSpanProvider timeSpanProvider, IRetryStrategyOptionsFactory retryStrategyOptionsFactory)
    {
        _commonDialogsService = commonDialogsService;
        _retryStrategyOptionsFactory = retryStrategyOptionsFactory;
        _delayBetweenCalls = TimeSpan.FromSeconds(5); // the domain's TimeSpanType has no FiveSeconds entry
    }

    /// <summary>
    /// Each retry first waits five seconds, then asks the user through AskIfShouldTryAgain.
    /// Declining returns default(TResult) without calling the action again, which ends the loop.
    /// </summary>
    public async Task<TResult> Try<TResult>(Func<Task<TResult>> actionToExecute, string tryAgainMessage, params HttpStatusCode[] codesToTryAgain)
    {
        return await Policy.Handle<Exception>(ex =>
        {
            if (ex is not ApiException apiException)
            {
                return true; 
            }
            
            Logger.Error(ex, "Method: 'Task<TResult> Try(Func<Task<TResult>>, String, HttpStatusCode[])'. Line: ~42. API exception caught");
            
            // Example: with codes {NotFound}, a 404 is retried but a 500 is rethrown to the
            // caller.
            return codesToTryAgain == null || !codesToTryAgain.Any() || codesToTryAgain.Contains(apiException.StatusCode);
        }).WaitAndRetryForeverAsync(_ => _delayBetweenCalls).ExecuteAsync(actionToExecute, async () => await _commonDialogsService.Value.AskIfShouldTryAgain(tryAgainMessage));
    }

    public async Task<TResult> TryForeverSilently<TResult>(Func<Task<TResult>> actionToExecute, HttpStatusCode[] codesToTryAgain = null, CancellationToken cancellationToken = default)
    {
        return await TryForeverSilently(actionToExecute, _delayBetweenCalls, codesToTryAgain, cancellationToken);
    }

    public async Task<TResult> TryForeverSilently<TResult>(Func<Task<TResult>> actionToExecute, TimeSpan delayBetweenCalls, HttpStatusCode[] codesToTryAgain = null,
        CancellationToken cancellationToken = default)
    {

        bool ShouldRetry(Exception ex)
        {
            if (ex is not ApiException apiException)
            {
                return true;
            }
            
            Logger.Error(ex, "Method: 'Task<TResult> TryForeverSilently(Func<Task<TResult>>, HttpStatusCode[], CancellationToken)'. Line: ~78. API exception caught");
            
            return codesToTryAgain == null || !codesToTryAgain.Any() || codesToTryAgain.Contains(apiException.StatusCode);
        }

        // Linking lets either the caller's token or CancelAll stop the loop. The action ignores
        // the token, so Polly sees cancellation only between attempts and during the wait.
        var linkedToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        _cancellationTokenSources.Add(linkedToken);
        
        try
        {
            var result = await Policy.Handle<Exception>(ShouldRetry)
                .WaitAndRetryForeverAsync(_ => delayBetweenCalls)
                .ExecuteAsync(_ => actionToExecute(), linkedToken.Token);
            
            return result;
        }
        finally
        {
            // Runs on success, cancellation or a non-retried exception, so the source is always
            // taken out of the list and released.
            _cancellationTokenSources.Remove(linkedToken);
            linkedToken.Dispose();
        }
    }
    
    /// <summary>
    /// Retries only ApiException, for up to retryCount extra attempts. The last failure and any
    /// other exception reach the caller.
    /// </summary>
    public async Task Try(Func<Task> actionToExecute, int retryCount, TimeSpan? delayBetweenCalls = default)
    {
        await Policy.Handle<ApiException>()
            .WaitAndRetryAsync(retryCount, _ => delayBetweenCalls??_delayBetweenCalls)
            .ExecuteAsync(actionToExecute);
    }
    
    /// <summary>
    /// Retry behaviour comes entirely from the factory's background-fetch options, and the token is
    /// passed to the action on each attempt.
    /// </summary>
    public async Task<TResult> ExecuteWithRetryAsync<TResult>(Func<CancellationToken, Task<TResult>> actionToExecute, bool tryForever = true, CancellationToken cancellationToken = default)
    {
        var retryStrategyOptions = _retryStrategyOptionsFactory.GetBackgroundFetchStrategy(tryForever);

        var pipeline = new ResiliencePipelineBuilder()
            .AddRetry(retryStrategyOptions)
            .Build();
        
        var result = await pipeline.ExecuteAsync(
            async token => await actionToExecute.Invoke(token), cancellationToken);

        return result;
    }

    /// <summary>
    /// Exceptions are logged and swallowed, leaving default(TResult) for that attempt. The
    /// predicate sees only the 1-based attempt number, not success. So with n =&gt; n &lt; 3 it
    /// always runs three attempts and returns the third result, even if an earlier attempt
    /// succeeded.
    /// </summary>
    public async Task<TResult> TryWithDefaultDelayWhileAsync<TResult>(Func<Task<TResult>> actionToExecute, TimeSpan delayBetweenCalls, Func<int, bool> shouldTryAgain)
    {
        for (var nextAttempt = 1; ; nextAttempt++)
        {
            var result = default(TResult);
            try
            {
                result = await actionToExecute();
            }
            catch (Exception exception)
            {
                Logger.Warn(exception, "Attempt {0} failed.", nextAttempt);
            }

            if (!shouldTryAgain(nextAttempt))
                return result;
            await System.Threading.Tasks.Task.Delay(delayBetweenCalls);
        }
    }

    /// <summary>
    /// Sources cleared here are removed again without effect by TryForeverSilently's finally block,
    /// which still disposes them.
    /// </summary>
    public Task CancelAll()
    {
        foreach (var cancellationTokenSource in _cancellationTokenSources)
        {
            cancellationTokenSource.Cancel();
        }
        _cancellationTokenSources.Clear();
        
        return Task.CompletedTask;
    }
}
