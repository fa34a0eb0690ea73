/*
 * Marker attribute with no data; the shown code applies it to IAppKeyHolder.AppKey.
 */
using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common.Attributes
{
    public class RequiredAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequiredAttribute()
        {
        }
    }
}
