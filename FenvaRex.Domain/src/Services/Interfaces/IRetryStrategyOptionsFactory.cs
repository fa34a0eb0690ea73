/*
 * Builds Polly retry options for background fetches, given a try-forever flag.
 */
using Polly.Retry;

namespace FenvaRex.Domain.Services.Interfaces;

public interface IRetryStrategyOptionsFactory
{
    RetryStrategyOptions GetBackgroundFetchStrategy(bool tryForever);
}
