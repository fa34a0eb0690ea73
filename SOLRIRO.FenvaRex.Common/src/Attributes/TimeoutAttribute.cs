/*
 * Attribute that stores a timeout in milliseconds, unvalidated. With no AttributeUsage, it takes
 * the defaults: any target, one per element, inherited.
 */
using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common.Attributes
{
    public class TimeoutAttribute : Attribute
    {
        private readonly int _timeoutMiliseconds;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeoutAttribute(int timeoutMiliseconds)
        {
            _timeoutMiliseconds = timeoutMiliseconds;
        }

        public int TimeoutMiliseconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _timeoutMiliseconds; }
        }
    }
}
