/*
 * Hands the push token to Marketing Cloud through the same two-stage ready callbacks, taking it
 * either from a pending token task or from a plain string. The request object creates a
 * SfmcSetupPushToken with whichever source it holds, and that listener writes the token into
 * PushMessageManager once a push module is ready. ShouldShowNotificationsListener, installed after
 * SDK initialization, approves every notification.
 */
using Salesforce.MarketingCloud.Android.Messages.SFMCSDK.Modules;
using Salesforce.MarketingCloud.Android.SFMCSDK;
using Salesforce.MarketingCloud.Android.SFMCSDK.Push;

namespace FenvaRex.Mobile.Droid.Salesforce
{
    public class SfmcRequestPushTokenSetup : Java.Lang.Object, ISFMCSdkReadyListener
    {
        private readonly string _token;
        private readonly Android.Gms.Tasks.Task _pushTokenTask;

        public SfmcRequestPushTokenSetup(Android.Gms.Tasks.Task pushTokenTask)
        {
            _pushTokenTask = pushTokenTask;
        }

        public SfmcRequestPushTokenSetup(string token)
        {
            _token = token;
        }

        /// <summary>
        /// Each constructor sets only one source. The task wins when present, and a null or empty
        /// string token means no listener is registered at all.
        /// </summary>
        public void Ready(SFMCSdk sdk)
        {
            if (_pushTokenTask != null)
            {
                sdk.Mp(new SfmcSetupPushToken(_pushTokenTask));
            }
            else if (!string.IsNullOrEmpty(_token))
            {
                sdk.Mp(new SfmcSetupPushToken(_token));
            }
        }
    }

    public class SfmcSetupPushToken : Java.Lang.Object, IPushModuleReadyListener, IModuleReadyListener
    {
        private readonly string _token;
        private readonly Android.Gms.Tasks.Task _pushTokenTask;

        internal SfmcSetupPushToken(Android.Gms.Tasks.Task pushTokenTask)
        {
            _pushTokenTask = pushTokenTask;
        }

        internal SfmcSetupPushToken(string token)
        {
            _token = token;
        }

        public void Ready(PushModuleInterface module)
        {
            var marketingCloudSDK = (global::Salesforce.MarketingCloud.Android.MarketingCloudSdk)module;
            // With a task the token is its Result turned into a string; otherwise the stored
            // string is used.
            var token = _pushTokenTask?.Result.ToString() ?? _token;
            marketingCloudSDK.PushMessageManager.PushToken = token;
        }

        /// <summary>
        /// Non-push modules fall through with no effect.
        /// </summary>
        public void Ready(IModuleInterface module)
        {
            if (module is PushModuleInterface pushModuleInterface)
            {
                Ready(pushModuleInterface);
            }
        }
    }

    public class ShouldShowNotificationsListener : Java.Lang.Object, global::Salesforce.MarketingCloud.Android.Notifications.NotificationManager.IShouldShowNotificationListener
    {
        public bool ShouldShowNotification(global::Salesforce.MarketingCloud.Android.Notifications.NotificationMessage p0)
        {
            return true;
        }
    }
}
