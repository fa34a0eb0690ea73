/*
 * Named numeric constants for small counts, percentage scaling and minute and hour conversion;
 * PercentageFactor is a float, so dividing by it yields a fractional result.
 */
namespace FenvaRex.Mobile.Core.Constants
{
    public static class NumberConstants
    {
        public const int Zero = 0;
        public const int One = 1;
        public const int Two = 2;
        public const int Five = 5;
        public const float PercentageFactor = 100F;
        public const int SecondsInOneMinute = 60;
        public const int MinutesInOneHour = 60;
    }
}
