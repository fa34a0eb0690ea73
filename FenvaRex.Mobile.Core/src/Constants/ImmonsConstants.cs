/*
 * The static constructor passes the field's default, 0, to a setter whose body is empty, so
 * nothing is stored, and the property has no getter to read.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Constants
{
    public static class ImmonsConstants
    {
        private static int minimumTimeForScreenToBeVisibleMs;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ImmonsConstants()
        {
            MinimumTimeForScreenToBeVisibleMs = minimumTimeForScreenToBeVisibleMs;
        }

        public static int MinimumTimeForScreenToBeVisibleMs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }
}
