/*
 * Receives Firebase Cloud Messaging data messages and token refreshes inside an unexported Android
 * service. OnMessageReceived first brings up MvvmCross and the notification manager, then routes
 * the data map. Marketing Cloud pushes go to the Salesforce SDK when the analytics flag is on.
 * Otherwise _droidLocalyticsWrapper may consume the push, and anything it leaves is deserialized
 * and either handed to the running app in the foreground or posted as a system notification in the
 * background. OnNewToken saves the token in Settings, starts server registration without waiting
 * for it, and passes the token to the SDK that the same flag selects.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Droid.Activities.App;
using FenvaRex.Mobile.Droid.Configuration;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.PushNotifications;
using FenvaRex.Mobile.Droid.Salesforce;
using FenvaRex.Mobile.Droid.Services.Interfaces;
using Firebase.Messaging;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using NLog;
using Salesforce.MarketingCloud.Android;
using Salesforce.MarketingCloud.Android.Messages.Push;
using Salesforce.MarketingCloud.Android.SFMCSDK;
using Sentry;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Extensions;
using SOLRIRO.Notifications.Extensions;
using SOLRIRO.Shared.Abstractions.Services;
using NullReferenceException = System.NullReferenceException;

namespace FenvaRex.Mobile.Droid.Services.PushNotifications;

// Context:
// Android 11 now will stop all apps when they are put to background regardless of battery and memory status
// To avoid this, we need to programmatically create Service that will listen for FCM notifications
// https://developer.android.com/training/monitoring-device-state/doze-standby#exemptions_from_app_standby_restrictions
[Service(Exported = false)]
[IntentFilter(new string[] { "com.google.firebase.MESSAGING_EVENT" })]
[ManualIoCRegistration()]
public class FenvaRexFirebaseMessagingService : FirebaseMessagingService
{
    public static readonly string ChannelId = "fenvarex_notification_channel";
    private static readonly Logger AnotarLogger = LogManager.GetLogger("FenvaRex.Mobile.Droid.Services.PushNotifications.FenvaRexFirebaseMessagingService");

    // EnsureAppInitialized sets this lazily on the first message, so it and
    // _droidLocalyticsWrapper stay null until then.
    private NotificationManager _notificationManager;
    private ILocalizationProvider _localizationProvider;
    private IDroidLocalyticsWrapper _droidLocalyticsWrapper;
    // This may be null if the IoC provider was not ready at construction; both handlers then take
    // the non-Salesforce branch.
    private IFeatureFlagsService _featureFlagsService;
    // Each notification gets a random id, so each posted push takes its own slot instead of
    // replacing the previous one.
    private readonly Random _random = new ();
    private PushNotificationBuilder _pushNotificationBuilder;
    // Holds the diagnostic entries for one Display call. Dictionary.Add throws on a repeated key,
    // so Display clears this in finally before the next message.
    private readonly Dictionary<string, string> _nullsMonitoringDictionary = new();

    public FenvaRexFirebaseMessagingService()
    {
        Initialize();
    }

    protected FenvaRexFirebaseMessagingService(nint javaReference, Android.Runtime.JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
        Initialize();
    }

    public override void OnMessageReceived(RemoteMessage p0)
    {
        base.OnMessageReceived(p0);

        // A null message, or one without a data map, is dropped before any app setup runs.
        IDictionary<string, string?> bundle = p0?.Data;
        if (bundle == null)
        {
            return;
        }

        // This must come before both branches: it completes the MvvmCross setup so that the
        // wrapper resolves, and it sets the manager that Display needs.
        EnsureAppInitialized();
        if (_featureFlagsService != null &&
            _featureFlagsService[FeatureFlagsKeys.EnableSalesforceAnalytics] &&
            PushMessageManager.IsMarketingCloudPush(bundle))
        {
            SFMCSdk.RequestSdk(new SfmcRequestHandleMessage(bundle));
        }
        else
        {
            // OnMessageReceived is synchronous, so it blocks on both wrapper calls. A true result
            // means the wrapper consumed the push and nothing else is shown.
            Task.WaitAll(_droidLocalyticsWrapper.Initialize((MainApplication)MvxAndroidApplication.Instance));
            var localyticsHandledPush = _droidLocalyticsWrapper.HandleFirebaseMessage(bundle).ConfigureAwait(false).GetAwaiter().GetResult();
            if (localyticsHandledPush)
            {
                return;
            }

            PushPayload payload = bundle.DeserializePushPayload();
            if (payload == null)
            {
                return;
            }

            var mainApplication = (MainApplication)MvxAndroidApplication.Instance;
            // Any state other than Foreground or Background drops the payload.
            if (mainApplication.State == ApplicationState.Foreground)
            {
                mainApplication.HandleNewNotificationForeground(payload);
            }
            else if (mainApplication.State == ApplicationState.Background)
            {
                Display(payload);
            }
        }
    }
    
    public override void OnNewToken(string p0)
    {
        try
        {
            base.OnNewToken(p0);

            var message = "FenvaRex FCM token received";
            AnotarLogger.Debug(LogHelper.MethodCreateMessage(this, message));

            // Order matters here: swapping these two lines would copy the new token into both
            // settings.
            Settings.OldPushNotificationsToken = Settings.PushNotificationsToken;
            Settings.PushNotificationsToken = p0;

            SendRegistrationToServerAsync().FireAndForget();
            if (_featureFlagsService != null &&
                _featureFlagsService[FeatureFlagsKeys.EnableSalesforceAnalytics])
            {
                SFMCSdk.RequestSdk(new SfmcRequestPushTokenSetup(p0));
            }
            else
            {
                // The wrapper is resolved here because _droidLocalyticsWrapper is only set by
                // EnsureAppInitialized, which OnNewToken never calls.
                Mvx.IoCProvider.Resolve<IDroidLocalyticsWrapper>().PushRegistrationId = p0;
            }
        }
        catch (NullReferenceException ex)
        {
            // Only NullReferenceException is caught and logged, for example when Mvx.IoCProvider
            // is not set up; other exceptions still leave the method.
            var message = $"[SOLRIRO-9360] Temporary workaround for FATAL EXCEPTION: Firebase-FenvaRexFirebaseMessagingService while running Automation tests" +
                          $"\n{ex.Message}";
            AnotarLogger.Error(LogHelper.MethodCreateMessage(this, message), ex);
        }
    }

    // The body runs once, keyed on _notificationManager being null. MvvmCross setup must finish
    // before Resolve is called on the container.
    private void EnsureAppInitialized()
    {
        if (_notificationManager == null)
        {
            _notificationManager = this.GetSystemService(NotificationService) as NotificationManager;
            ((MvxAndroidSetupSingleton)MvxAndroidSetupSingleton.EnsureSingletonAvailable(Application)).EnsureInitialized();
            _droidLocalyticsWrapper = Mvx.IoCProvider.Resolve<IDroidLocalyticsWrapper>();
        }
    }

    // Both constructors call this, including the one the Android runtime uses; the
    // null-conditional lets it run before MvvmCross setup.
    private void Initialize()
    {
        _localizationProvider = LocalizationProviderLocator.LocalizationProvider;
        _featureFlagsService = Mvx.IoCProvider?.Resolve<IFeatureFlagsService>();
        _pushNotificationBuilder = new PushNotificationBuilder();
    }

    private void Display(PushPayload jsonPayload)
    {
        int notificationId = _random.Next();
        try
        {
            NotificationCompat.Builder notification = CreateNotification(jsonPayload, notificationId);
            AddNewEntryToErrorDetails(_localizationProvider, nameof(_localizationProvider));
            AddNewEntryToErrorDetails(LocalizationProviderLocator.LocalizationProvider, nameof(LocalizationProviderLocator.LocalizationProvider));

            // CreateNotification returns null when the payload has no inner Payload; in that case
            // nothing is posted.
            if (notification == null)
            {
                return;
            }

            _notificationManager.Notify(notificationId, notification.Build());
        }
        catch (Exception ex)
        {
            // The raw JSON is attached to the Sentry event as UTF-8 bytes, and then the original
            // exception is rethrown with its stack intact.
            SentrySdk.CaptureException(ex, scope =>
            {
                scope.AddAttachment(System.Text.Encoding.UTF8.GetBytes(jsonPayload.RawPayload), "RawPayload");
            });

            throw;
        }
        finally
        {
            // This runs after an early return or an exception too, so the next call can Add the
            // same keys again.
            _nullsMonitoringDictionary.Clear();
        }
    }

    private void AddNewEntryToErrorDetails(object instance, string key)
    {
        _nullsMonitoringDictionary.Add(key, (instance == null).ToString());
    }

    private NotificationCompat.Builder CreateNotification(PushPayload payload, int notificationId)
    {
        AddNewEntryToErrorDetails(payload, nameof(payload));
        _nullsMonitoringDictionary.Add("RawPayloadValue", payload.RawPayload);
        AddNewEntryToErrorDetails(_notificationManager, nameof(_notificationManager));

        // This is called before the null check, so CreateNotificationChannel runs even when
        // nothing ends up shown.
        _notificationManager.CreateNotificationChannel();
        if (payload.Payload == null)
        {
            return null;
        }

        AddNewEntryToErrorDetails(payload.Payload.Category, nameof(payload.Payload.Category));
        AddNewEntryToErrorDetails(payload.Payload.Alert, nameof(payload.Payload.Alert));
        
        var notification = new NotificationCompat.Builder(this, ChannelId);

        return _pushNotificationBuilder.CreatePushNotificationForCategory(this, notification, payload);
    }

    // Reaches the app only through Platform.CurrentActivity; with no current activity,
    // mainApplication is null and registration is skipped. Errors are logged at debug level and
    // never escape the fire-and-forget call.
    private static async Task SendRegistrationToServerAsync()
    {
        try
        {
            var mainApplication = Platform.CurrentActivity?.ApplicationContext as MainApplication;
            if (mainApplication?.RegisterPushToken != null)
            {
                await mainApplication.RegisterPushToken.ExecuteGuarded().ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            var message = ex.Message;
            AnotarLogger.DebugException(LogHelper.MethodCreateMessage(typeof(FenvaRexFirebaseMessagingService), message), ex);
        }
    }
}
