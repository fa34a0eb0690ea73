/*
 * Auto Layout priority values from 250 up to the required 1000, with 999 just below required.
 */
namespace FenvaRex.Mobile.iOS.Constants
{
    public class ConstraintsConstants
    {
        public const int LowPriority = 250;

        public const int HighPriority = 750;

        public const int VeryHighPriority = 999;

        public const int RegularPriority = 1000;
    }
}
