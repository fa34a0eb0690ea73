/*
 * Supplies the channel id for Marketing Cloud notifications. On every call it passes the system
 * notification manager to the CreateNotificationChannel extension, then returns the same
 * FenvaRexFirebaseMessagingService.ChannelId that the Firebase messaging service uses.
 */
using Android.Content;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Services.PushNotifications;
using Salesforce.MarketingCloud.Android.Notifications;

namespace FenvaRex.Mobile.Droid.Salesforce
{
    public class SfmcNotificationChannelIdProvider : Java.Lang.Object, NotificationManager.INotificationChannelIdProvider
    {
        public string GetNotificationChannelId(Context p0, NotificationMessage p1)
        {
            var notificationManager = (Android.App.NotificationManager)p0.GetSystemService(Context.NotificationService);
            notificationManager.CreateNotificationChannel();
            return FenvaRexFirebaseMessagingService.ChannelId;
        }
    }
}
