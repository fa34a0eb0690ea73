/*
 * Reasons for a signal's status, numbered 1 to 6; no member is zero.
 */
namespace FenvaRex.Domain.Enums
{
    public enum SignalStatusReason
    {
        CutOff = 1,
        StopLossHit = 2,
        TimeElapsed = 3,
        Withdrawn = 4,
        TakeProfitHit = 5,
        TriggeredThenExpired = 6
    }
}
