/*
 * Registers the app's high-importance notification channel, with red lights and vibration, under
 * the channel id used by the push notification service.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Droid.Services.PushNotifications;

namespace FenvaRex.Mobile.Droid.Extensions
{
    public static class NotificationManagerExtensions
    {
        public static void CreateNotificationChannel(this NotificationManager manager)
        {
            // Notification channels exist only from API level 26, so older devices skip this.
            if ((int)Build.VERSION.SdkInt < 26)
            {
                return;
            }

            var channel = new NotificationChannel(FenvaRexFirebaseMessagingService.ChannelId, AppResourcesBrand.NotificationChannelMain, NotificationImportance.High);
            channel.EnableLights(true);
            channel.LightColor = (int)Color.Red;
            // Pattern in ms: wait 0, vibrate 1000, pause 500, vibrate 1000.
            channel.SetVibrationPattern(new[] { (long)0, 1000, 500, 1000 });
            channel.EnableVibration(true);
            manager.CreateNotificationChannel(channel);
        }
    }
}
