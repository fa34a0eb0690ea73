/*
 * Signal lifecycle from none (0) and pre-live through triggered, expired or untriggered.
 */
namespace FenvaRex.Domain.Enums
{
    public enum SignalStatus
    {
        None = 0,
        PreLive = 1,
        WithinTriggerLevel = 2,
        Triggered = 3,
        Untradeable = 4,
        Expired = 5,
        Untriggered = 6,
    }
}
