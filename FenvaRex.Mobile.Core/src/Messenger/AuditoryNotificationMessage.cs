using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Asks for the sound cue of a notification type.
    /// </summary>
    public class AuditoryNotificationMessage : MvxMessage
    {
        public AuditoryNotificationMessage(object sender, NotificationType notificationType)
            : base(sender)
        {
            NotificationType = notificationType;
        }

        public NotificationType NotificationType { get; }
    }
}
