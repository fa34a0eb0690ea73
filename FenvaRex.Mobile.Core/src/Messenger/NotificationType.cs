namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// The notifications that have a sound cue.
    /// </summary>
    public enum NotificationType
    {
        SelectionOfSpecificOrderConditionsVolumeChanged
    }
}
