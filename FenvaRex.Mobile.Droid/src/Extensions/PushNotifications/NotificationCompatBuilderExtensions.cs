/*
 * Fills a NotificationCompat builder for a message. Tapping opens the given intent and dismisses
 * the notification, default sound, vibration and lights are used, and the body is shown in an
 * expandable big-text style.
 */
using Android.App;
using AndroidX.Core.App;
using Java.Lang;
using FenvaRex.Mobile.Core;

namespace FenvaRex.Mobile.Droid.Extensions.PushNotifications;

public static class NotificationCompatBuilderExtensions
{
    public static NotificationCompat.Builder FillBuilder(
        this NotificationCompat.Builder builder,
        PendingIntent intent,
        string title,
        string body)
    {
        var style = new NotificationCompat.BigTextStyle()
            .BigText(body);

        // The timestamp is the moment the builder is filled, and the ticker and the content title
        // both use the title text.
        var result = builder
            .SetContentIntent(intent)
            .SetAutoCancel(true)
            .SetDefaults((int)NotificationDefaults.All)
            .SetWhen(JavaSystem.CurrentTimeMillis())
            .SetTicker(title)
            .SetSmallIcon(Resource.Drawable.notification_icon_v4)
            .SetPriority(NotificationCompat.PriorityDefault)
            .SetContentTitle(title)
            .SetContentText(body)
            .SetStyle(style)
            .SetFullScreenIntent(pendingIntent: null, highPriority: true);

        return result;
    }
}
