/*
 * Answers device questions for Android: phone or tablet from the screen diagonal, region from the
 * first app locale, whether background work is restricted, whether notifications can reach the
 * user, the SDK level and the clock format. Most properties query Android services on each access.
 * Display metrics come from DisplayMetricsCache, and the user GUID storage is handed to the base
 * class.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Android.Text.Format;
using FenvaRex.Mobile.Core.Services.Base;
using FenvaRex.Mobile.Core.Services.Device;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Domain.Extensions.EnumExtensions;
using Microsoft.Maui.ApplicationModel;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Droid.Services.Device
{
    public class DroidDeviceInfoService : DeviceInfoService
    {
        /// <summary>
        /// The comparison in IsTablet is &gt;=, so a diagonal of exactly 7 counts as a tablet.
        /// </summary>
        private const double DiagonalForTablet = 7;
        private const int LocaleFirstIndex = 0;

        public DroidDeviceInfoService(IUserGuidStorage userGuidStorage)
            : base(userGuidStorage)
        {
        }

        public override DeviceType Type => IsTablet()
            ? DeviceType.Tablet
            : DeviceType.Phone;

        /// <summary>
        /// Yields null when there is no first locale, and Java gives an empty country for a
        /// language-only locale.
        /// </summary>
        public override string TwoLetterISODeviceRegion
            => Platform.AppContext.Resources.Configuration.Locales.Get(LocaleFirstIndex)?.Country;

        public override bool BackgroundOperationsRestricted
        {
            get
            {
                // ActivityManager.IsBackgroundRestricted exists only from API 28, so older
                // versions and a null service both report not restricted.
                if ((int)Build.VERSION.SdkInt >= 28)
                {
                    var activityManager = (ActivityManager)Platform.AppContext.GetSystemService(Context.ActivityService);

                    return activityManager?.IsBackgroundRestricted ?? false;
                }

                return false;
            }
        }

        public override bool PushNotificationsEnabled
        {
            get
            {
                // From API 26, notifications count as enabled only if the app-level switch is on
                // and no channel has importance None. With zero channels, All returns true.
                if ((int)Build.VERSION.SdkInt >= 26)
                {
                    var notificationManager = (NotificationManager)((Context)Platform.CurrentActivity).GetSystemService(Context.NotificationService);

                    if (!notificationManager.AreNotificationsEnabled())
                        return false;

                    return notificationManager.NotificationChannels.All(c => c.Importance != NotificationImportance.None);
                }

                // Below API 26 there are no channels, so only the app-level switch is checked,
                // through the compat helper.
                return NotificationManagerCompat.From((Context)Platform.CurrentActivity).AreNotificationsEnabled();
            }
        }
        public override string PlatformIdiom => "A";

        /// <summary>
        /// Reports the numeric SDK API level as a string, not the release name.
        /// </summary>
        public override string OSVersionNumber => ((BuildVersionCodes)Build.VERSION.SdkInt).GetIntValue().ToString();

        public override bool Is12HourFormatEnabled => !DateFormat.Is24HourFormat(Application.Context);

        private static bool IsTablet()
        {
            var metrics = DisplayMetricsCache.DeviceDisplayMetrics;
            var density = DisplayMetricsCache.DeviceDensity;

            var widthInches = metrics.WidthPixels / density;
            var heightInches = metrics.HeightPixels / density;

            // Example: 1200 by 1920 pixels at density 240 gives 5 and 8, and sqrt(25 + 64) ≈ 9.43
            // makes the device a tablet.
            var diagonalSize = Math.Sqrt(Math.Pow(widthInches, 2) + Math.Pow(heightInches, 2));

            return diagonalSize >= DiagonalForTablet;
        }
    }
}
