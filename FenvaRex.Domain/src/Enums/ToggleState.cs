namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// On is implicitly 0, so default(ToggleState) is On, not Off.
    /// </summary>
    public enum ToggleState
    {
        /// <summary>
        /// Turned "on" or "enabled"
        /// </summary>
        On,

        /// <summary>
        /// Another name of On, for a permission that is granted.
        /// </summary>
        Active = On,

        /// <summary>
        /// Turned "off" or "disabled"
        /// </summary>
        Off
    }
}
