/*
 * Angle constants in degrees, 360 for a full turn and 90 for a right angle.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Constants
{
    public class GeometryConstants
    {
        public const float FullAngle = 360;
        public const float RightAngle = 90;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeometryConstants()
        {
        }
    }
}
