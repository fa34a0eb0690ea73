using Android.Content;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Droid.Extensions.PushNotifications;
using FenvaRex.Mobile.Droid.Services.PushNotifications;
using Salesforce.MarketingCloud.Android.Notifications;

namespace FenvaRex.Mobile.Droid.Salesforce
{
    public class SfmcLaunchIntentProvider : Java.Lang.Object, NotificationManager.INotificationLaunchIntentProvider
    {
        private readonly PushNotificationBuilder _pushNotificationBuilder;

        public SfmcLaunchIntentProvider(PushNotificationBuilder pushNotificationBuilder)
        {
            _pushNotificationBuilder = pushNotificationBuilder;
        }

        /// <summary>
        /// The payload is deserialized once and used for both kinds of pending intent.
        /// </summary>
        public Android.App.PendingIntent GetNotificationPendingIntent(Context p0, NotificationMessage p1)
        {
            var pushPayload = p1.Payload().DeserializePushPayload();

            // In some rare cases the achieved push payload results on Unknown type is the result of a weakly-typed
            // JSON deserialization, so we need to create the pending intent from the payload.
            if (p1.Component9().GetNotificationType() == PushType.Other) // Unknown Push Type
            {
                // Other types carry no usable URL, so the intent is built from the payload fields.
                return _pushNotificationBuilder.CreatePendingIntentFromPayload(p0, pushPayload);
            }

            return _pushNotificationBuilder.CreatePendingIntentForUrl(p0, pushPayload);
        }
    }
}
