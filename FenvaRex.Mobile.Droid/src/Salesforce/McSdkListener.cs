/*
 * Reacts to the Marketing Cloud SDK finishing its initialization. An unusable result is logged
 * with its unrecoverable exception and nothing else happens. Otherwise a listener that approves
 * every notification is installed, and a degraded start-up caused by a location error raises the
 * Play Services error notification using the context given at construction.
 */
using Android.Content;
using Android.Gms.Common;
using NLog;
using Salesforce.MarketingCloud.Android;

namespace FenvaRex.Mobile.Droid.Salesforce
{
    public class McSdkListener : Java.Lang.Object, MarketingCloudSdk.IInitializationListener
    {
        private static readonly Logger AnotarLogger = LogManager.GetLogger(typeof(McSdkListener).FullName);

        private readonly Context _context;

        public McSdkListener(Context context)
        {
            _context = context;
        }

        public void Complete(InitializationStatus p0)
        {
            // Stops here when the SDK is unusable, so the notification listener below is only set
            // on a usable instance.
            if (!p0.IsUsable)
            {
                var exception = p0.UnrecoverableException();

                AnotarLogger.ErrorException("Method: 'Void Complete(InitializationStatus)'. Line: ~24. McSdkListener exception", exception);
                return;
            }

            MarketingCloudSdk.Instance.NotificationManager.SetShouldShowNotificationListener(
                new ShouldShowNotificationsListener());

            if (p0.InvokeStatus() == InitializationStatus.Status.CompletedWithDegradedFunctionality)
            {
                if (p0.LocationsError())
                {
                    GoogleApiAvailability.Instance.ShowErrorNotification(_context, p0.PlayServicesStatus());
                }
                else if (p0.MessagingPermissionError())
                {
                }
            }
        }
    }
}
