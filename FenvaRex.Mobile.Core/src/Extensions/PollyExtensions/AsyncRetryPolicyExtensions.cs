/*
 * Declares the static class AsyncRetryPolicyExtensions, which imports Polly and declares no
 * members.
 */
namespace FenvaRex.Mobile.Core.Extensions.PollyExtensions
{
    using Polly;
    using System.Runtime.CompilerServices;

    #region -- AsyncRetryPolicyExtensions --

    public static class AsyncRetryPolicyExtensions
    {
    }

    #endregion
}
