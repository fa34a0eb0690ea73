/*
 * Polly context with a first-attempt flag, which AsyncRetryPolicyExtensions.ExecuteAsync clears.
 */
using Polly;

namespace SOLRIRO.Shared.Infrastructure.Helpers;

public class CiPollyContext : Context
{
    public bool IsFirstAttempt { get; set; } = true;
}
