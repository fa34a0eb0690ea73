namespace FenvaRex.Domain.Adapter.Timers
{
    /// <summary>
    /// Limits of the timers: one interval of a System.Timers.Timer is at most int.MaxValue ms
    /// (about 24.8 days), so a longer wait is run in steps.
    /// </summary>
    public static class TimeScalingUtils
    {
        public const double MaxTimerIntervalInMilliseconds = int.MaxValue;
    }
}
