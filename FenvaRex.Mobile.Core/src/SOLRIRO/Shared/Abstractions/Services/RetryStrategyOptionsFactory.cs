/*
 * Builds Polly retry options for background fetching: six retries, or effectively unlimited ones,
 * with a stepped delay per attempt capped at ten seconds.
 */
using FenvaRex.Domain.Services.Interfaces;
using Polly.Retry;
using System;
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Services
{
    public class RetryStrategyOptionsFactory : IRetryStrategyOptionsFactory
    {
        public RetryStrategyOptions GetBackgroundFetchStrategy(bool tryForever)
        {
            return new RetryStrategyOptions
            {
                MaxRetryAttempts = tryForever ? int.MaxValue : 6,
                MaxDelay = TimeSpan.FromSeconds(10),
                DelayGenerator = args =>
                {
                    // Attempt numbers 0 to 5 wait 0, 1, 2, 3, 5 and 10 seconds, 21 seconds in all
                    // for six retries. Later attempts stay at 10 seconds.
                    var delay = args.AttemptNumber switch
                    {
                        0 => TimeSpan.Zero,
                        1 => TimeSpan.FromSeconds(1),
                        2 => TimeSpan.FromSeconds(2),
                        3 => TimeSpan.FromSeconds(3),
                        4 => TimeSpan.FromSeconds(5),
                        _ => TimeSpan.FromSeconds(10)
                    };

                    return new ValueTask<TimeSpan?>(delay);
                }
            };

        }

    }
}
