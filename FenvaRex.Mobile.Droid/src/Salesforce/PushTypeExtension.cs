/*
 * Maps a Marketing Cloud message type to the app's PushType: CloudPage to CloudPage, OpenDirect to
 * OpedDirect, and every other type to Other.
 */
using Salesforce.MarketingCloud.Android.Notifications;

namespace FenvaRex.Mobile.Droid.Salesforce
{
    public static class PushTypeExtension
    {
        public static PushType GetNotificationType(this NotificationMessage.Type messageType)
        {
            return messageType.Equals(NotificationMessage.Type.CloudPage) ? PushType.CloudPage :
                messageType.Equals(NotificationMessage.Type.OpenDirect) ? PushType.OpedDirect :
                PushType.Other;
        }
    }
}
