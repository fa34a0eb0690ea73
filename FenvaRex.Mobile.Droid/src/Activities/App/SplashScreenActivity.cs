/*
 * Runs as the app's launcher activity. It shows the AndroidX splash screen, saves any deep link
 * and push-notification data from the incoming intent into Settings, and dismisses the
 * notification that was tapped. OnCreate and OnNewIntent both send their intent through
 * HandleNotifications. That method either stores the payload for later or, when the app is already
 * running, passes it to MainApplication after a short delay. A launcher tap that only brings an
 * existing task forward makes the activity finish at once. The other lifecycle overrides wait for
 * the analytics wrapper's Initialize task and forward resume, pause and new-intent events to it.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using FenvaRex.Mobile.Core.Enums.Account;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Droid.Configuration;
using FenvaRex.Mobile.Droid.Constants;
using FenvaRex.Mobile.Droid.Services.Interfaces;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using Newtonsoft.Json;
using NLog;
using AndroidX.Core.App;
using AndroidX.Core.SplashScreen;
using Microsoft.Maui.ApplicationModel;
using Intent = Android.Content.Intent;
using AndroidX.Lifecycle;
using Android.Net;

namespace FenvaRex.Mobile.Droid.Activities.App
{
    /// <summary>
    /// Verified https app-link filter for the same host that
    /// DroidAppLinksConstants.SelectedBrandDataHost holds. AutoVerify asks Android to check the
    /// domain so matching links open here directly. NoHistory keeps the activity off the back
    /// stack. SingleTask makes a repeated launch reach an existing instance through OnNewIntent
    /// instead of creating another one.
    /// </summary>
    [IntentFilter(new[] { Intent.ActionView },
        AutoVerify = true,
        Categories = new[]
        {
            Intent.CategoryDefault,
            Intent.CategoryBrowsable
        },
        DataScheme = "https",
        DataHost = "forex.onelink.me")]
    [Activity(Label = "@string/app_name",
        MainLauncher = true,
        Theme = "@style/FenvaRexTheme.Splash",
        NoHistory = true,
        LaunchMode = LaunchMode.SingleTask,
        ScreenOrientation = ScreenOrientation.Portrait)]
    [Register(RegistrationConstants.ActivitiesRegistrationNamePrefix + nameof(SplashScreenActivity))]
    [IntentFilter(new[] {"android.intent.action.VIEW"},
        Categories = new[]
        {
            "android.intent.category.DEFAULT",
            "android.intent.category.BROWSABLE"
        },
        DataScheme = "amp-localytics-app-key-placeholder")]
    public class SplashScreenActivity : MvxStartActivity, SplashScreen.IKeepOnScreenCondition
    {
        // Milliseconds HandleNotifications waits before passing a payload to MainApplication when
        // the app is already running; here one second.
        private const int MinimumTimeToWaitForClosingSplash = 1000;
        // Set only by ResolveDroidLocalyticsWrapper in OnCreate; OnStart, OnResume, OnPause and
        // OnNewIntent all dereference it.
        private IDroidLocalyticsWrapper _droidLocalyticsWrapper;
        private static Logger AnotarLogger = LogManager.GetLogger(typeof(SplashScreenActivity).FullName);

        // Replaces Settings.PendingDeeplink with the intent's data string. A null intent, or one
        // without data, stores an empty string, which overwrites any earlier pending link.
        private static void SaveDeeplinkToHandle(Intent intent)
        {
            var deeplinkRaw = intent?.DataString ?? string.Empty;
            Settings.PendingDeeplink = deeplinkRaw;
        }

        public SplashScreenActivity() : base(Resource.Layout.SplashScreen)
        {
        }

        // True only when all three hold: the intent carries BroughtToFront, has the launcher
        // category and has action MAIN, as when the launcher icon is tapped while the app's task
        // already exists. A deep-link VIEW intent fails the action check.
        bool ShouldPreventShowingSplashScreen =>
            Intent.Flags.HasFlag(ActivityFlags.BroughtToFront)
            && Intent.HasCategory(Intent.CategoryLauncher)
            && Intent.Action == Intent.ActionMain;

        protected override void OnCreate(Bundle bundle)
        {
            // Installed before base.OnCreate, as the AndroidX splash screen API requires.
            SplashScreen splashScreen = SplashScreen.InstallSplashScreen(this);
            base.OnCreate(bundle);
            // ShouldKeepOnScreen always returns true, so the splash never gives way to this
            // activity's own layout.
            splashScreen.SetKeepOnScreenCondition(this);
            // Initializes MAUI Essentials with this activity and its saved state.
            Platform.Init(this, bundle);

            AnotarLogger.Debug($"Method: 'Void {nameof(OnCreate)}(Bundle)'. Line: ~61. ");

            // Runs before the relaunch check, so the deep link is saved and the notification
            // dismissed even when the activity finishes right away. HandleNotifications is async
            // void, so OnCreate goes on without waiting for its delayed branch.
            HandleNotifications(Intent);

            if (DidPreventShowingSplashScreenWhileApplicationIsRunning())
            {
                var message = "Splashscreen prevented from being shown";
                AnotarLogger.Debug($"Method: 'Void {nameof(OnCreate)}(Bundle)'. Line: ~66. " + message);
                return;
            }

            ResolveDroidLocalyticsWrapper();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            AnotarLogger.Debug($"Method: 'Void {nameof(OnNewIntent)}(Intent)'. Line: ~76. ");

            // Under SingleTask, a later launch or link that reaches the running instance arrives
            // here, so it gets the same deep-link and payload handling as OnCreate.
            HandleNotifications(intent);

            _droidLocalyticsWrapper.OnNewIntent(this, intent);
            _droidLocalyticsWrapper.HandlePushNotificationOpened(intent);
        }

        protected override void OnResume()
        {
            // Blocks the UI thread until the wrapper's Initialize task completes. This happens
            // before base.OnResume so that OnActivityResume below sees an initialized wrapper.
            // OnStart makes the same call, so Initialize runs on every start and every resume.
            Task.WaitAll(new[] {
                _droidLocalyticsWrapper.Initialize((MainApplication)MainApplication.Instance) });

            base.OnResume();
            AnotarLogger.Debug($"Method: 'Void {nameof(OnResume)}()'. Line: ~87. ");

            //Register activity lifecycle for Localytics/Mlifecycle
            _droidLocalyticsWrapper.OnActivityResume(this);
            // Uses the activity's Intent property, which stays the launching intent unless it is
            // replaced.
            _droidLocalyticsWrapper.HandlePushNotificationOpened(Intent);
        }

        protected override void OnStart()
        {
            Task.WaitAll(new[] {
                _droidLocalyticsWrapper.Initialize((MainApplication)MainApplication.Instance) });

            base.OnStart();
        }

        protected override void OnPause()
        {
            base.OnPause();

            //Register activity lifecycle for Localytics/Mlifecycle
            _droidLocalyticsWrapper.OnActivityPause(this);
        }

        void ResolveDroidLocalyticsWrapper()
            => _droidLocalyticsWrapper = Mvx.IoCProvider.Resolve<IDroidLocalyticsWrapper>();

        bool DidPreventShowingSplashScreenWhileApplicationIsRunning()
        {
            // Finishes the activity and reports true so OnCreate returns early; otherwise nothing
            // changes.
            if (ShouldPreventShowingSplashScreen) { Finish(); return true; }
            return false;
        }

        // Saves the deep link first, then collects an optional push payload, dismisses the
        // notification and chooses where the payload goes. Because it is async void, it returns to
        // its caller at the first await, and the caller cannot observe its completion or
        // exceptions.
        async void HandleNotifications(Intent intent)
        {
            SaveDeeplinkToHandle(intent);

            // -1 is the default when the extra is absent. Intents from other sources keep that
            // value and skip the payload parsing below.
            var action = intent.GetIntExtra("FenvaRexNotificationAction", -1);
            PushPayload pushPayload = null;

            //This check is to avoid throwing exception. There are filtered intents from other sources that should be handled like default.
            if (action != -1)
            {
                // Stored before the payload is read, so the action is set even when the
                // PushPayload extra is missing or empty.
                Settings.SelectedNotificationAction = (FenvaRex.Mobile.Core.Enums.PushNotifications.FenvaRexNotificationAction) action;
                String pushPayloadRaw = intent.GetStringExtra("PushPayload");

                if (!string.IsNullOrEmpty(pushPayloadRaw))
                {
                    // A missing or empty PushPayload extra leaves pushPayload null, which ends the
                    // method right after dismissal.
                    pushPayload = JsonConvert.DeserializeObject<PushPayload>(pushPayloadRaw);
                }
            }

            // Runs whether or not a payload was found.
            DismissNotification(intent);

            if (pushPayload == null)
            {
                return;
            }

            bool appOpenedFromDeepLink = intent.Action == Intent.ActionView;

            // Example: a notification tap while another activity of the app sits below in the task
            // gives IsTaskRoot false and a non-VIEW action. The payload then goes to
            // MainApplication after MinimumTimeToWaitForClosingSplash. When this activity is the
            // task root, the else branch is taken instead.
            if (!IsTaskRoot && !appOpenedFromDeepLink)
            {
                await Task.Delay(MinimumTimeToWaitForClosingSplash);
                await ((MainApplication)MainApplication.Instance).HandleNewNotificationBackground(pushPayload);
            }
            else
            {
                // Deep-link launches also end here even while the app is running, because
                // appOpenedFromDeepLink forces this branch.
                Settings.Notification = pushPayload;
                //Handled in Splashscreen activity with ActionViewModel
            }
        }

        void DismissNotification(Intent intent)
        {
            // Asks the Marketing Cloud SDK for a message in the intent first. Only when it finds
            // none is the intent treated as a Firebase notification.
            var message = global::Salesforce.MarketingCloud.Android.Notifications.NotificationManager.ExtractMessage(intent);
            if (message == null)
            {
                var firebaseNotificationId = intent.GetIntExtra("FenvaRexFirebaseMessagingService", -1);

                // Zero, negative or missing ids (the -1 default) cancel nothing.
                if (firebaseNotificationId <= 0)
                {
                    return;
                }

                NotificationManagerCompat.From(this).Cancel(firebaseNotificationId);
                return;
            }

            global::Salesforce.MarketingCloud.Android.Notifications.NotificationManager.CancelNotificationMessage(this, message);
        }

        // Always true, so the keep-on-screen condition never releases.
        public bool ShouldKeepOnScreen() => true;
    }
}
