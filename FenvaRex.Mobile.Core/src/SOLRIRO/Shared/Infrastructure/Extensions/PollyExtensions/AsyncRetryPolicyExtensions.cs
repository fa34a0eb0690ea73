/*
 * Runs an action under a retry policy with a fresh CiPollyContext, so the first attempt always
 * runs and every retry asks shouldRetry first. A false answer returns default(TResult) without
 * running the action. Since nothing is thrown, the policy stops there.
 */
using Polly.Retry;
using SOLRIRO.Shared.Infrastructure.Helpers;

namespace SOLRIRO.Shared.Infrastructure.Extensions.PollyExtensions;

public static class AsyncRetryPolicyExtensions
{
    public static Task<TResult> ExecuteAsync<TResult>(this AsyncRetryPolicy policy, Func<Task<TResult>> actionToRetry, Func<Task<bool>> shouldRetry)
    {
        return policy.ExecuteAsync(async context =>
        {
            var pollyContext = (CiPollyContext) context;
            
            var isFirstAttempt = pollyContext.IsFirstAttempt;
            pollyContext.IsFirstAttempt = false;

            var shouldRetryValue = isFirstAttempt || await shouldRetry.Invoke();

            return shouldRetryValue ? await actionToRetry.Invoke() : default;
        }, new CiPollyContext());
    }
}
