namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Switches for the raw (v1) notifications.
    /// </summary>
    public static class RawNotification
    {
        /// <summary>
        /// Set in mock mode so the v1 notifications are sent along with the v2 ones.
        /// </summary>
        public static bool ENABLE_SEND_SUBSYSTEM;
    }
}
