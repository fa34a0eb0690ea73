/*
 * Marker attribute with no data or constructor arguments.
 */
using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common
{
    public class ManualIoCRegistrationAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ManualIoCRegistrationAttribute()
        {
        }
    }
}
