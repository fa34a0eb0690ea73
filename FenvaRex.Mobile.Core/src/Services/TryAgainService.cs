/*
 * Runs asynchronous server calls and calls them again when they fail with chosen status codes,
 * either silently after a delay or after asking the user through a try-again dialog. The queued
 * methods wait on the shared TradingV2TaskQueue semaphore and then run the action through
 * RepeatActionIfNeeded. If a failure remains, they show the dialog on the main thread and wait on
 * a completion source for the answer. An accepted retry releases the semaphore and queues itself
 * again with a new cancellation token kept in a list, and Reset cancels those tokens, which stops
 * such retries at their next cancellation check.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public partial class TryAgainService : ITryAgainService
    {
        private readonly ICommonDialogsService _commonDialogsService;
        /// <summary>
        /// Default wait before each automatic retry, read once from the provider at construction.
        /// Callers can override it per call.
        /// </summary>
        private readonly TimeSpan _delayBetweenCalls;
        /// <summary>
        /// Token sources for retries the user accepted. Entries stay in the list until Reset
        /// cancels and clears them.
        /// </summary>
        private readonly List<CancellationTokenSource> _cancellationTokenSources = new List<CancellationTokenSource>();

        public TryAgainService(ICommonDialogsService commonDialogsService, ITimeSpanProvider timeSpanProvider)
        {
            _commonDialogsService = commonDialogsService;
            _delayBetweenCalls = timeSpanProvider.GetTimeSpan();
        }
        
        /// <summary>
        /// Calls the action and, on failure, calls it again after a delay while the failure maps to
        /// a listed status code, up to TradingAppConfig.EndpointOperationRetryOnFailureWindowCount
        /// retries. It returns true on any success and otherwise rethrows the last failure, so it
        /// never returns false. With a count of N, the action runs at most N + 1 times.
        /// </summary>
        public async Task<bool> RepeatActionIfNeeded(CiHttpStatusCode[] codesToTryAgain, string tryAgainMessage, Func<Task> actionToExecute, TimeSpan? delayBetweenCalls = null)
        {
            int retryCount = 0;
            
            try
            {
                await actionToExecute();
                return true;
            }
            catch (Exception e)
            {
                while (true)
                {
                    // Failures that are neither a network loss nor an API error stay
                    // UnrecognisedSystem, and are retried only if that code is listed.
                    CiHttpStatusCode statusCode = CiHttpStatusCode.UnrecognisedSystem;

                    // A lost network is treated as a timeout, so listing TimeOut also retries
                    // offline failures.
                    if (e is NoNetworkException)
                    {
                        statusCode = CiHttpStatusCode.TimeOut;
                    }
                    else if (e is ApiException apiException)
                    {
                        statusCode = apiException.StatusCode;
                    }

                    // The limit is checked before counting. With a window count of 2, the first
                    // failure sees 0, the first retry's failure sees 1, and the second retry's
                    // failure sees 2 and is rethrown, giving three calls in all.
                    // ExceptionDispatchInfo keeps the original stack trace.
                    if (!codesToTryAgain.Contains(statusCode) || retryCount >= TradingAppConfig.EndpointOperationRetryOnFailureWindowCount)
                        ExceptionDispatchInfo.Capture(e).Throw();

                    retryCount++;
                    
                    await System.Threading.Tasks.Task.Delay(delayBetweenCalls ?? _delayBetweenCalls);
                    
                    try
                    {
                        await actionToExecute();
                        return true;
                    }
                    catch (Exception retryException)
                    {
                        // The latest failure replaces the previous one, so the status check and
                        // any rethrow use the newest exception.
                        e = retryException;
                    }
                }
            }
        }
        
        /// <summary>
        /// Calls the action once and discards its result. On a lost network, or an API error with a
        /// listed code, it asks the user once through the try-again dialog and, if the user
        /// accepts, makes one more call. True means a call succeeded. False covers a declined
        /// dialog, a failed second call or any other failure, and none of these is rethrown.
        /// </summary>
        public async Task<bool> RepeatActionIfNeeded<TResult>(CiHttpStatusCode[] codesToTryAgain, string tryAgainMessage, Func<Task<TResult>> actionToExecute)
        {
            try
            {
                await actionToExecute();
                return true;
            }
            catch (Exception e)
            {
                // A lost network qualifies whatever codes are listed, while API errors qualify
                // only with a listed code.
                var isConnectionException =  e is NoNetworkException;

                var isApiException = e is ApiException apiException && codesToTryAgain.Contains(apiException.StatusCode);

                if (isConnectionException || isApiException)
                {
                    // Every branch inside returns, so the user is asked at most once.
                    while (true)
                    {
                        var shouldRetry = await _commonDialogsService.DisplayTryAgainAlert(string.Empty, tryAgainMessage);

                        if (shouldRetry)
                        {
                            try
                            {
                                await actionToExecute();
                                return true;
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                return false;
            }
        }
        
        /// <summary>
        /// Waits for the shared semaphore, runs the action through RepeatActionIfNeeded and returns
        /// its result. A cancellation returns default (null or zero) instead of throwing. Any other
        /// failure shows the try-again dialog: acceptance queues the same action again under a new
        /// cancellable token, and refusal rethrows the failure.
        /// </summary>
        public async Task<TResult> QueueActionToRetryAutomatically<TResult>(CiHttpStatusCode[] codesToTryAgain,
                                                                            Func<Task<TResult>> actionToExecute,
                                                                            TimeSpan? delayBetweenCalls = null)
        {
            var anotarLogger = AnotarHelper.GetLogger<TryAgainService>();

            anotarLogger.Debug($"Added {nameof(QueueActionToRetryAutomatically)} to Task Queue");
            
            anotarLogger.Debug($"Wait");
            
            await TradingV2TaskQueue.SemaphoreSlim.WaitAsync();
            // Set when the semaphore is released early for a retry, so finally does not release it
            // a second time and each WaitAsync is matched by exactly one Release.
            var semaphoreReleased = false;
            
            anotarLogger.Debug($"Wait finished");

            try
            {
                anotarLogger.Debug($"Execute");
                return await RepeatActionIfNeeded(codesToTryAgain, actionToExecute, delayBetweenCalls);
            }
            catch (OperationCanceledException e)
            {
                anotarLogger.Info(e.ToString());
                return default;
            }
            catch (Exception e)
            {
                anotarLogger.Debug($"Exception thrown, Create Task Completion Source");
                // The dialog runs on the main thread through a fire-and-forget callback, so this
                // completion source carries the answer back to the awaiting code. True means
                // retry.
                var taskCompletionSource = new TaskCompletionSource<bool>();
                
                MainThread.BeginInvokeOnMainThread(async () => {
                    anotarLogger.Error(e.ToString());

                    try
                    {
                        var tryAgain = await _commonDialogsService.DisplayTryAgainAlert(string.Empty, TradingAppConfig.UpdateCashEquityOrderTryAgainMessage);

                        if (tryAgain)
                        {
                            anotarLogger.Debug($"Will try again, task competition source result = null");
                            taskCompletionSource.SetResult(true);
                        }
                        else
                        {
                            anotarLogger.Debug($"Try again = false, task competition source result = exception");
                            taskCompletionSource.SetResult(false);
                        }
                    }
                    catch
                    {
                        // A failure while showing the dialog counts as a refusal, so the awaiting
                        // code still resumes instead of waiting forever.
                        anotarLogger.Debug($"Task competition source result = exception");
                        taskCompletionSource.SetResult(false);
                    }
                });
                
                anotarLogger.Debug($"Awaiting task competition source task");
                var result = await taskCompletionSource.Task;
                
                anotarLogger.Debug($"Task competition source task complete");
                
                if (result)
                {
                    anotarLogger.Debug($"Task competition source task result = null, try again");
                    
                    var tryAgainSource = new CancellationTokenSource();
                    _cancellationTokenSources.Add(tryAgainSource);
                    // The retry goes through the cancellable overload with a token held in
                    // _cancellationTokenSources, so Reset can abandon it. The semaphore is
                    // released first, so the recursive call can take it.
                    semaphoreReleased = true;
                    TradingV2TaskQueue.SemaphoreSlim.Release();
                    return await QueueActionToRetryAutomatically(codesToTryAgain, actionToExecute, tryAgainSource.Token, delayBetweenCalls);
                }

                anotarLogger.Debug($"Task competition source task result != null, throwing error");
                // Rethrows the original failure with its stack, and finally then releases the
                // semaphore.
                throw;
            }
            finally
            {
                anotarLogger.Debug($"Finally - release semaphore");
                if (!semaphoreReleased)
                    TradingV2TaskQueue.SemaphoreSlim.Release();
            }
        }
        
        /// <summary>
        /// Follows the same flow as the overload without a token, but with a caller token.
        /// Cancellation is checked after the wait, after a failure, before the dialog and after it,
        /// and it is rethrown instead of being turned into default. The token is not passed to the
        /// action, so a call that is already running completes.
        /// </summary>
        public async Task<TResult> QueueActionToRetryAutomatically<TResult>(CiHttpStatusCode[] codesToTryAgain,
                                                                            Func<Task<TResult>> actionToExecute,
                                                                            CancellationToken cancellationToken,
                                                                            TimeSpan? delayBetweenCalls = null)
        {
            var anotarLogger = AnotarHelper.GetLogger<TryAgainService>();

            anotarLogger.Debug($"Added {nameof(QueueActionToRetryAutomatically)} to Task Queue");
            
            anotarLogger.Debug($"Wait");
            
            // Cancellation while waiting throws here, before the try block, so the finally never
            // releases a semaphore that was not taken.
            await TradingV2TaskQueue.SemaphoreSlim.WaitAsync(cancellationToken);
            var semaphoreReleased = false;

            anotarLogger.Debug($"Wait finished");
            
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                
                anotarLogger.Debug($"Execute");
                return await RepeatActionIfNeeded(codesToTryAgain, actionToExecute, delayBetweenCalls);
            }
            catch (OperationCanceledException e)
            {
                anotarLogger.Info(e.ToString());
                throw;
            }
            catch (Exception e)
            {
                anotarLogger.Debug($"Exception thrown, Create Task Completion Source");
                
                // If cancelled after a failed call, this throws from inside the catch, so finally
                // still releases the semaphore and no dialog appears.
                cancellationToken.ThrowIfCancellationRequested();
                
                var taskCompletionSource = new TaskCompletionSource<bool>();
                
                MainThread.BeginInvokeOnMainThread(async () => {
                    anotarLogger.Error(e.ToString());

                    try
                    {
                        // Cancellation here is caught below and becomes a refusal, so the original
                        // failure is rethrown rather than a cancellation.
                        cancellationToken.ThrowIfCancellationRequested();
                        
                        var tryAgain = await _commonDialogsService.DisplayTryAgainAlert(string.Empty, TradingAppConfig.UpdateCashEquityOrderTryAgainMessage);

                        if (tryAgain)
                        {
                            anotarLogger.Debug($"Will try again, task competition source result = null");
                            taskCompletionSource.SetResult(true);
                        }
                        else
                        {
                            anotarLogger.Debug($"Try again = false, task competition source result = exception");
                            taskCompletionSource.SetResult(false);
                        }
                    }
                    catch
                    {
                        anotarLogger.Debug($"Task competition source result = exception");
                        taskCompletionSource.SetResult(false);
                    }
                });
                
                anotarLogger.Debug($"Awaiting task competition source task");
                
                var result = await taskCompletionSource.Task;
            
                anotarLogger.Debug($"Task competition source task complete");
                
                if (result)
                {
                    anotarLogger.Debug($"Task competition source task result = null, try again");
                    // A Reset during the dialog turns an accepted retry into
                    // OperationCanceledException.
                    cancellationToken.ThrowIfCancellationRequested();
                    
                    // The new source is not linked to the incoming token, so only Reset can cancel
                    // the next attempt.
                    var tryAgainSource = new CancellationTokenSource();
                    _cancellationTokenSources.Add(tryAgainSource);
                    semaphoreReleased = true;
                    TradingV2TaskQueue.SemaphoreSlim.Release();
                    return await QueueActionToRetryAutomatically(codesToTryAgain, actionToExecute, tryAgainSource.Token, delayBetweenCalls);
                }

                anotarLogger.Debug($"Task competition source task result != null, throwing error");
                throw;
            }
            finally
            {
                anotarLogger.Debug($"Finally - release semaphore");
                if (!semaphoreReleased)
                    TradingV2TaskQueue.SemaphoreSlim.Release();
            }
        }
        
        /// <summary>
        /// Cancels every token handed to accepted retries and forgets them. Retries queued after
        /// this get fresh tokens and are not affected.
        /// </summary>
        public void Reset()
        {
            _cancellationTokenSources.ForEach(cts => cts.Cancel());
            _cancellationTokenSources.Clear();
        }
    }
}
