/*
 * Holds one shared string constant; the empty public constructor adds no state or behavior.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Constants
{
    public class CoreConvertersConstants
    {
        public const string Revert = "Revert";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoreConvertersConstants()
        {
        }
    }
}
