/*
 * Chart intervals numbered implicitly: OneMinute 0 through Monthly 13, then BullBarCallOut 14 and
 * Pulse 15, so inserting a member shifts later values.
 */
namespace FenvaRex.Domain.Enums.Chart
{
    public enum TimeFrame
    {
        OneMinute,
        TwoMinutes,
        ThreeMinutes,
        FiveMinutes,
        TenMinutes,
        FifteenMinutes,
        ThirtyMinutes,
        OneHour,
        TwoHours,
        FourHours,
        EightHours,
        Daily,
        Weekly,
        Monthly,
        BullBarCallOut,
        Pulse,
    }
}
