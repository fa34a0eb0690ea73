namespace FenvaRex.Domain.Enums
{
    public enum SignalStatus
    {
        /// <summary>
        /// Starts at 1, so 0 matches no status.
        /// </summary>
        PreLive = 1,
        WithinTriggerLevel = 2,
        Triggered = 3,
        Untradeable = 4,
        Expired = 5,
        Untriggered = 6,
    }
}
