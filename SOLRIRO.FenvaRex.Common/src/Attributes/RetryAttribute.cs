/*
 * Attribute that stores a retry count and a delay in milliseconds between retries. It can be
 * placed on interfaces, classes or whole assemblies. The one-argument constructor forwards to the
 * two-argument one with a delay of 0. Both values are stored as given, without range checks, so
 * zero or negative counts pass through unchanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Assembly | AttributeTargets.Class)]
    public class RetryAttribute : Attribute
    {
        private readonly int _retryCount;
        private readonly int _retryDelayInMiliseconds;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RetryAttribute(int retryCount) : this(retryCount, 0)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RetryAttribute(int retryCount, int retryDelayInMiliseconds)
        {
            _retryCount = retryCount;
            _retryDelayInMiliseconds = retryDelayInMiliseconds;
        }

        public int RetryCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _retryCount; }
        }

        public int RetryDelayInMiliseconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _retryDelayInMiliseconds; }
        }
    }
}
