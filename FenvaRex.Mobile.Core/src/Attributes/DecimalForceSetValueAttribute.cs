/*
 * Marker attribute for properties only; it carries no data, so its presence alone is the signal.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Attributes
{
	[AttributeUsage(AttributeTargets.Property)]
	public class DecimalForceSetValueAttribute : Attribute
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DecimalForceSetValueAttribute()
        {
        }
    }
}
