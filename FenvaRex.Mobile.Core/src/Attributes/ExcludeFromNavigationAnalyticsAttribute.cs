/*
 * Marker attribute for classes that carries no data; it has only a parameterless constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExcludeFromNavigationAnalyticsAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcludeFromNavigationAnalyticsAttribute()
        {
        }
    }
}
